using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Utilities
{
    public static class RecentFiles
    {
        /// <summary>
        /// Raised when a recent file is chosen: its place in the list (0 = newest) and its path.
        /// </summary>
        public delegate void ClickedHandler(int number, string filename);
    }

    /// <summary>
    /// The most recently used files, shown inline in a menu in place of a placeholder item and
    /// kept under a key of HKEY_CURRENT_USER, one value "File1".."FileN" an entry.
    /// </summary>
    public class MruStripMenuInline
    {
        private readonly ToolStripMenuItem fileMenu;
        private readonly ToolStripMenuItem placeholder;
        private readonly RecentFiles.ClickedHandler clicked;
        private readonly string registryKey;
        private readonly int maxEntries;
        private readonly List<string> files = new List<string>();
        private readonly List<ToolStripMenuItem> items = new List<ToolStripMenuItem>();

        public MruStripMenuInline(ToolStripMenuItem fileMenu, ToolStripMenuItem recentItem, RecentFiles.ClickedHandler clickedHandler, string registryKey, bool loadFromRegistry, int maxEntries)
        {
            this.fileMenu = fileMenu;
            this.placeholder = recentItem;
            this.clicked = clickedHandler;
            this.registryKey = registryKey;
            this.maxEntries = maxEntries;
            // The placeholder never acts as an entry. Rebuild shows it only while the list is
            // empty.
            placeholder.Enabled = false;
            if (loadFromRegistry)
                LoadFromRegistry();
            Rebuild();
        }

        public int NumEntries
        {
            get { return files.Count; }
        }

        public void AddFile(string filename)
        {
            // Matches by full path ignoring case, so "C:\a\log.gdv" and "c:\A\..\a\LOG.GDV" are
            // one entry and the new spelling replaces the old.
            RemoveName(filename);
            files.Insert(0, filename);
            // Drops the oldest entries. A maxEntries of 0 keeps the list empty.
            while (files.Count > maxEntries)
                files.RemoveAt(files.Count - 1);
            Rebuild();
        }

        public void RemoveFile(string filename)
        {
            RemoveName(filename);
            Rebuild();
        }

        /// <summary>
        /// Moves entry <paramref name="number"/> to the top of the list.
        /// </summary>
        public void SetFirstFile(int number)
        {
            // Entry 0 is already first. Out-of-range numbers are ignored.
            if (number <= 0 || number >= files.Count)
                return;
            string filename = files[number];
            files.RemoveAt(number);
            files.Insert(0, filename);
            Rebuild();
        }

        public void RemoveAll()
        {
            files.Clear();
            Rebuild();
        }

        public void LoadFromRegistry()
        {
            // Gaps among File1..FileN are skipped, so the list compacts. Values above maxEntries
            // are never read, and a missing key leaves the list empty.
            files.Clear();
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(registryKey))
            {
                if (key == null)
                    return;
                for (int i = 1; i <= maxEntries; i++)
                {
                    string filename = key.GetValue("File" + i) as string;
                    if (!String.IsNullOrEmpty(filename))
                        files.Add(filename);
                }
            }
        }

        public void SaveToRegistry()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(registryKey))
            {
                for (int i = 1; i <= maxEntries; i++)
                {
                    if (i <= files.Count)
                        key.SetValue("File" + i, files[i - 1]);
                    else if (key.GetValue("File" + i) != null)
                        key.DeleteValue("File" + i);
                }
            }
        }

        private void RemoveName(string filename)
        {
            files.RemoveAll(f => String.Equals(Path.GetFullPath(f), Path.GetFullPath(filename), StringComparison.OrdinalIgnoreCase));
        }

        private void Rebuild()
        {
            // Removes only the items this object added, by reference, so other menu items stay.
            foreach (ToolStripMenuItem item in items)
                fileMenu.DropDownItems.Remove(item);
            items.Clear();
            // The placeholder must be in fileMenu. Otherwise IndexOf gives -1 and the entries go
            // at the top.
            int index = fileMenu.DropDownItems.IndexOf(placeholder);
            for (int i = 0; i < files.Count; i++)
            {
                // Copied so each click handler keeps its own index and name rather than the shared
                // loop variable.
                int number = i;
                string filename = files[i];
                // The mnemonic is (i + 1) % 10, so entries 1..9 get &1..&9, the tenth gets &0 and
                // the eleventh &1 again.
                ToolStripMenuItem item = new ToolStripMenuItem(String.Format("&{0} {1}", (i + 1) % 10, filename));
                item.ToolTipText = filename;
                item.Click += delegate { clicked(number, filename); };
                items.Add(item);
                fileMenu.DropDownItems.Insert(index + 1 + i, item);
            }
            placeholder.Visible = files.Count == 0;
        }
    }
}
