/*
 * Runs a modal file picker made of plain WinForms controls: a folder box with an Up button, a list
 * of sub-folders and matching files, a file-name box, a filter combo and the caller's preview
 * control on the right. The constructor turns the filter string into name and pattern pairs. Show
 * builds the form, lists the start folder and blocks until the user opens an existing file or
 * cancels. ShowFolder is the one place the list is rebuilt, and every change of folder or filter
 * goes through it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace LansaTo
{
    /// <summary>
    /// Both events pass the preview control given to the constructor, so a handler can update it
    /// without keeping its own reference.
    /// </summary>
    public delegate void FileDialogPathChangedHandler(Control userControl, string path);

    /// <summary>
    /// A managed open-file dialog with a caller's preview control beside the file list. It raises
    /// SelectionChanged with the path of each entry the user selects (a folder or a file) and
    /// FolderChanged with each folder it shows, passing the preview control along.
    /// </summary>
    public class OpenFileDialog
    {
        public event FileDialogPathChangedHandler SelectionChanged;
        public event FileDialogPathChangedHandler FolderChanged;

        private Form owner;
        private Control preview;
        private string fileName;
        private string title;
        private string initialDirectory = ".";
        /// <summary>
        /// Set only when the dialog closes with OK, so a cancel leaves null or the previous choice.
        /// </summary>
        private string selectedPath;
        /// <summary>
        /// Absolute path of the listed folder; entries and typed names are combined with it.
        /// </summary>
        private string folder;
        private List<string[]> filters = new List<string[]>();     // { name, patterns }

        private Form form;
        private TextBox txtFolder;
        private ListBox lstFiles;
        private TextBox txtFileName;
        private ComboBox cmbFilter;

        public string InitialDirectory
        {
            get { return initialDirectory; }
            set { initialDirectory = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public string SelectedPath
        {
            get { return selectedPath; }
        }

        /// <summary>
        /// filter holds name and pattern pairs separated by '\0', as the Windows dialog takes them,
        /// e.g. "Logs(*.gdv)\0*.gdv\0All Files(*.*)\0*.*\0"; a pattern may list several with ';'.
        /// </summary>
        public OpenFileDialog(Form owner, string fileName, string title, string filter, Control preview)
        {
            this.owner = owner;
            this.fileName = fileName;
            this.title = title;
            this.preview = preview;

            // Empty entries are dropped, so the trailing '\0' adds nothing. The example filter
            // gives four parts and two pairs, and a last name with no pattern is ignored.
            string[] parts = filter.Split(new char[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i + 1 < parts.Length; i += 2)
            {
                filters.Add(new string[] { parts[i], parts[i + 1] });
            }
        }

        /// <summary>
        /// Shows the dialog modally; true when the user chose an existing file.
        /// </summary>
        public bool Show()
        {
            CreateForm();
            // A missing start folder falls back to the working directory.
            ShowFolder(Directory.Exists(initialDirectory) ? initialDirectory : ".");
            txtFileName.Text = fileName;
            bool ok = (form.ShowDialog(owner) == DialogResult.OK);
            // The preview belongs to the caller, and disposing a form disposes its child controls.
            // Taking the preview off first keeps it alive for the next Show.
            form.Controls.Remove(preview);
            form.Dispose();
            return ok;
        }

        private void CreateForm()
        {
            form = new Form();
            txtFolder = new TextBox();
            lstFiles = new ListBox();
            txtFileName = new TextBox();
            cmbFilter = new ComboBox();
            Button btnUp = new Button();
            Button btnOpen = new Button();
            Button btnCancel = new Button();
            Panel top = new Panel();
            Panel bottom = new Panel();

            btnUp.Text = "Up";
            btnUp.Dock = DockStyle.Right;
            btnUp.Width = 50;
            // At a root GetDirectoryName returns null, so the same folder is listed again.
            btnUp.Click += delegate { ShowFolder(Path.GetDirectoryName(folder) ?? folder); };
            txtFolder.Dock = DockStyle.Fill;
            txtFolder.KeyDown += txtFolder_KeyDown;
            // Marking Enter as an input key sends it to txtFolder_KeyDown rather than to the
            // form's AcceptButton.
            txtFolder.PreviewKeyDown += (s, e) => e.IsInputKey |= (e.KeyCode == Keys.Enter);    // not the Open button's
            top.Dock = DockStyle.Top;
            top.Height = 26;
            top.Controls.Add(txtFolder);
            top.Controls.Add(btnUp);

            foreach (string[] f in filters)
            {
                cmbFilter.Items.Add(f[0]);
            }
            cmbFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbFilter.SetBounds(5, 32, 300, 21);
            if (cmbFilter.Items.Count > 0)
            {
                // The first filter is chosen before SelectedIndexChanged is attached, so no
                // listing runs while folder is still null.
                cmbFilter.SelectedIndex = 0;
            }
            cmbFilter.SelectedIndexChanged += delegate { ShowFolder(folder); };
            txtFileName.SetBounds(5, 5, 300, 20);
            btnOpen.Text = "Open";
            btnOpen.SetBounds(315, 3, 75, 23);
            btnOpen.Click += btnOpen_Click;
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(315, 30, 75, 23);
            bottom.Dock = DockStyle.Bottom;
            bottom.Height = 60;
            bottom.Controls.AddRange(new Control[] { txtFileName, cmbFilter, btnOpen, btnCancel });

            lstFiles.Dock = DockStyle.Fill;
            lstFiles.IntegralHeight = false;
            lstFiles.SelectedIndexChanged += lstFiles_SelectedIndexChanged;
            lstFiles.DoubleClick += btnOpen_Click;
            preview.Dock = DockStyle.Right;

            form.Text = title;
            // The height adds the top panel (26) and the bottom panel (60) to the preview, and the
            // width gives the list 420 beside it.
            form.ClientSize = new System.Drawing.Size(420 + preview.Width, 60 + 26 + preview.Height);
            form.StartPosition = FormStartPosition.CenterParent;
            form.ShowInTaskbar = false;
            form.MinimizeBox = false;
            form.AcceptButton = btnOpen;
            form.CancelButton = btnCancel;
            // Docking runs from the last added control to the first. Top, bottom and preview take
            // their edges before the Fill list gets the rest.
            form.Controls.Add(lstFiles);
            form.Controls.Add(preview);
            form.Controls.Add(top);
            form.Controls.Add(bottom);
        }

        /// <summary>
        /// Lists the sub-folders (in brackets) and the files that match the chosen filter.
        /// </summary>
        private void ShowFolder(string path)
        {
            // Backslashes become the platform separator, so Windows-style paths still resolve
            // elsewhere. GetFullPath turns "." into an absolute folder.
            folder = Path.GetFullPath(path.Replace('\\', Path.DirectorySeparatorChar));
            txtFolder.Text = folder;
            lstFiles.BeginUpdate();
            lstFiles.Items.Clear();
            // If reading the folder throws, the list keeps what was added before the error, and
            // the folder box and FolderChanged still update.
            try
            {
                foreach (string dir in Directory.GetDirectories(folder))
                {
                    lstFiles.Items.Add("[" + Path.GetFileName(dir) + "]");
                }
                string patterns = (cmbFilter.SelectedIndex >= 0) ? filters[cmbFilter.SelectedIndex][1] : "*.*";
                List<string> files = new List<string>();
                // "*.gdv;*.csv" gives one search per part. All the results are sorted together by
                // name, ignoring case, after the bracketed folders.
                foreach (string pattern in patterns.Split(';'))
                {
                    files.AddRange(Directory.GetFiles(folder, pattern.Trim()));
                }
                files.Sort(StringComparer.OrdinalIgnoreCase);
                foreach (string file in files)
                {
                    lstFiles.Items.Add(Path.GetFileName(file));
                }
            }
            catch (Exception)
            {
            }
            lstFiles.EndUpdate();

            if (FolderChanged != null)
            {
                FolderChanged(preview, folder);
            }
        }

        /// <summary>
        /// Full path of a list entry; folder entries are shown in brackets.
        /// </summary>
        private string EntryPath(string entry)
        {
            // "[Logs]" loses its brackets and becomes folder combined with "Logs".
            if (entry.StartsWith("[") && entry.EndsWith("]"))
            {
                entry = entry.Substring(1, entry.Length - 2);
            }
            return Path.Combine(folder, entry);
        }

        private void lstFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstFiles.SelectedIndex >= 0)
            {
                string path = EntryPath(lstFiles.SelectedItem.ToString());
                // Only a file fills the name box, but SelectionChanged is raised for a folder too.
                if (File.Exists(path))
                {
                    txtFileName.Text = Path.GetFileName(path);
                }
                if (SelectionChanged != null)
                {
                    SelectionChanged(preview, path);
                }
            }
        }

        private void txtFolder_KeyDown(object sender, KeyEventArgs e)
        {
            // Text that is not an existing folder is left as typed and nothing is listed.
            if (e.KeyCode == Keys.Enter && Directory.Exists(txtFolder.Text))
            {
                ShowFolder(txtFolder.Text);
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// A selected folder is opened; a file closes the dialog with OK, but only when it exists.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            string path = null;
            // A double-click opens the selected entry. The Open button and Enter use the typed
            // name, which Path.Combine returns unchanged when it is already rooted.
            if (sender == lstFiles && lstFiles.SelectedIndex >= 0)
            {
                path = EntryPath(lstFiles.SelectedItem.ToString());
            }
            else if (txtFileName.Text.Length > 0)
            {
                path = Path.Combine(folder, txtFileName.Text);
            }

            // Opening a folder lists it and clears the name, so the next Open needs a new choice.
            if (path != null && Directory.Exists(path))
            {
                ShowFolder(path);
                txtFileName.Text = "";
            }
            else if (path != null && File.Exists(path))
            {
                selectedPath = path;
                // Setting DialogResult closes the modal form with OK. A path that is neither a
                // folder nor a file leaves the dialog open.
                form.DialogResult = DialogResult.OK;
            }
        }
    }
}
