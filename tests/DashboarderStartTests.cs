/*
 * Checks the main window's start-up and file handling on real frmMain instances, calling
 * non-public instance handlers by reflection; Call and Field find only non-public instance
 * members. Project files are written from Project.ToString() to temp .ini files with unique names.
 * Saved user settings and a current-user registry value are set and then read back, so these tests
 * touch state that lasts beyond one form. The options test ends by putting decimal IDs and volts
 * back, since the other tests expect them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Microsoft.Win32;
using Xunit;
using Zenretia.Config;
using Zenretia.Dashboarder;
using Settings = Zenretia.Dashboarder.Properties.Settings;

namespace Tests
{
    /// <summary>
    /// The main window as Program builds it (new frmMain()), driven through its own handlers on
    /// paths that show no dialog: files named directly, projects that are not changed.
    /// </summary>
    [Collection("Config")]
    public class DashboarderStartTests
    {
        static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static Project ProjectOf(frmMain form)
        {
            return Field<Project>(form, "project");
        }

        /// <summary>A project file with one page, written as the program writes it.</summary>
        static string ProjectFile()
        {
            // A GUID in "N" format is 32 hex digits with no hyphens, so each call gets its own
            // file.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ini");
            Project p = new Project();
            p.CreateFixedChannels();
            // Adds the file's single page.
            p.AddScreen(0, 0);
            File.WriteAllText(path, p.ToString());
            return path;
        }

        [Fact]
        public void StartRestoresSavedBounds()
        {
            // The saved bounds are set before the constructor runs, because the constructor
            // applies them.
            Settings.Default.DesignerLocX = 30;
            Settings.Default.DesignerLocY = 40;
            Settings.Default.DesignerWidth = 1100;
            Settings.Default.DesignerHeight = 800;
            // Emptied so that the assertion below shows the constructor fills it in.
            Settings.Default.ConfigFolder = "";

            frmMain form = new frmMain();

            Assert.Equal(new Rectangle(30, 40, 1100, 800), form.Bounds);
            Assert.False(string.IsNullOrEmpty(Settings.Default.ConfigFolder));
        }

        [Fact]
        public void OpenSaveNewAndCloseAProjectFile()
        {
            string path = ProjectFile();
            frmMain form = new frmMain();

            Call(form, "OpenProjectFile", path);
            Project opened = ProjectOf(form);
            Assert.Equal(path, opened.PathName);
            Assert.Single(opened.Pages);

            opened.AddScreen(1, 0);
            // Saves to the path the file was opened from and clears Dirty.
            Call(form, "saveMenuItem_Click", null, EventArgs.Empty);
            Assert.False(opened.Dirty);

            // A new project has no file behind it and shows "[Untitled]".
            Call(form, "newMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal("[Untitled]", ProjectOf(form).PathName);

            Call(form, "OpenProjectFile", path);
            // Reopening finds two pages, which shows the save wrote the added page to disk.
            Assert.Equal(2, ProjectOf(form).Pages.Count);
            Call(form, "MenuClose_Click", null, EventArgs.Empty);
            Assert.Equal("[Untitled]", ProjectOf(form).PathName);
        }

        [Fact]
        public void OpenedFileIsKeptUnderRecentAndOpensFromThere()
        {
            string path = ProjectFile();
            // Opening the file in one window records it among the recent files.
            Call(new frmMain(), "OpenProjectFile", path);

            // A later run lists the file again; its menu item opens it.
            frmMain next = new frmMain();
            Call(next, "CreateNewProject");
            // The recent item is found by its tooltip, which holds the full path.
            ToolStripItem item = Field<ToolStripMenuItem>(next, "fileMenuItem").DropDownItems
                .Cast<ToolStripItem>().First(i => i.ToolTipText == path);
            item.PerformClick();

            Assert.Equal(path, ProjectOf(next).PathName);
        }

        [Fact]
        public void FileLeftBySecondCopyIsOpened()
        {
            string path = ProjectFile();
            frmMain form = new frmMain();
            Call(form, "CreateNewProject");
            // Puts the path in the "run" value before the timer handler reads it.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Zenretia\Zenretia Display2"))
                key.SetValue("run", path);

            Call(form, "tmrOpenFile_Tick", null, EventArgs.Empty);

            Assert.Equal(path, ProjectOf(form).PathName);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Zenretia\Zenretia Display2"))
                Assert.Equal("", key.GetValue("run"));
        }

        [Fact]
        public void AboutShowsPcVersion()
        {
            AboutDialog about = new AboutDialog();
            Call(about, "AboutDialog_Shown", about, EventArgs.Empty);
            // The label shows the version that Utilities.FindVersion reports.
            Assert.Equal(Utilities.Utilities.FindVersion(), Field<Label>(about, "labelPCVersion").Text);
        }

        /// <summary>
        /// "0000001A" is 26 in eight hex digits and "26" is the same id in decimal; raw 512 shows
        /// as "512" or, in volts, as "2.502".
        /// </summary>
        [Theory]
        [InlineData("mnuShowAsHex", "showRawADCToolStripMenuItem", "0000001A", "512")]
        [InlineData("mnuShowAsDecimal", "showADCAsVoltageToolStripMenuItem", "26", "2.502")]
        public void OptionsApplyAtOnceAndAreKept(string canItem, string adcItem, string id, string adc)
        {
            frmMain form = new frmMain();
            Call(form, "CreateNewProject");

            // Each handler is shared by a pair of menu items, and the item passed as sender picks
            // the mode.
            Call(form, "mnuShowAsHex_Click", Field<ToolStripMenuItem>(form, canItem), EventArgs.Empty);
            Call(form, "showRawADCToolStripMenuItem_Click", Field<ToolStripMenuItem>(form, adcItem), EventArgs.Empty);

            CANTransmitTemplate template = new CANTransmitTemplate { Id = 26 };
            ADCDefinition channel = new ADCDefinition { ChannelType = eChannelType.ADC2, Usage = eUsageType.Analogue, Raw = 512, Valid = true };
            Assert.Equal(id, Field<OLVColumn>(form, "colTemplateId").AspectGetter(template));
            Assert.Equal(adc, Field<OLVColumn>(form, "colChannelRaw").AspectGetter(channel));
            // The choice is also copied into the shared setting in Zenretia.Config.
            Assert.Equal(id.Length == 8, Zenretia.Config.Settings.CANIdsAsHex);
            // Reload reads back the stored values, so these assertions show the options were saved
            // and not only applied.
            Settings.Default.Reload();
            Assert.Equal(id.Length == 8, Settings.Default.CANIdsAsHex);
            Assert.Equal(adc == "512", Settings.Default.ShowRawADC);

            // Back to the defaults (decimal, volts) that the other tests expect.
            Call(form, "mnuShowAsHex_Click", Field<ToolStripMenuItem>(form, "mnuShowAsDecimal"), EventArgs.Empty);
            Call(form, "showRawADCToolStripMenuItem_Click", Field<ToolStripMenuItem>(form, "showADCAsVoltageToolStripMenuItem"), EventArgs.Empty);
        }
    }
}
