/*
 * Handles the main form's list, menu, keyboard and timer events for the dashboard editor. Dragging
 * a channel onto the alarm list sets its AlarmEnabled flag and redraws the list through
 * ShowAlarmChannels, and removing an alarm clears the flag; both mark the project Dirty. The
 * context menus and the Edit menu work out which items are enabled each time they open, from the
 * current selections and FreeCustomChannelType. A timer polls a per-user registry value for a file
 * path to open, and two one-shot timers pick the saved serial port and run a delayed port scan.
 * Debug appends timestamped lines to a text box that Ctrl+Shift+D shows or hides.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using Zenretia.Config;
using Zenretia.Dashboarder.Properties;
using BrightIdeasSoftware;
using System.Linq;
using SerialComms;
using Utilities;

namespace Zenretia.Dashboarder
{
    public partial class frmMain : Form
    {
        #region List Events

        /// <summary>
        /// Decides, while an item is dragged over the alarm list, whether it may be dropped. Only
        /// the first dragged model is checked. The effect starts as None and becomes Copy only for
        /// a channel that is not already listed and, if it is an ADC channel, whose usage is not
        /// one of the four reserved usages below.
        /// </summary>
        private void lstAlarms_ModelCanDrop(object sender, ModelDropEventArgs e)
        {
            e.Effect = DragDropEffects.None;

            // Odometers cannot have alarms, so the drop is refused with no message.
            if (e.SourceModels[0] is OdometerDefinition)
            {
                return;
            }
            else if (e.SourceModels[0] is ChannelDefinition)
            {
                ChannelDefinition def = e.SourceModels[0] as ChannelDefinition;

                if (lstAlarms.IndexOf(def) >= 0)
                {
                    e.InfoMessage = "Channel already in alarms list";
                    return;
                }

                if (def is ADCDefinition)
                {
                    ADCDefinition adc = def as ADCDefinition;

                    // Any usage not named below falls through to the Copy at the end.
                    switch (adc.Usage)
                    {
                        case eUsageType.Not_used:
                            e.InfoMessage = "Alarms not available on unused channel";
                            e.Effect = DragDropEffects.None;
                            return;
                        case eUsageType.Gear_position:
                            e.InfoMessage = "Alarms not available on gear sensor channel";
                            e.Effect = DragDropEffects.None;
                            return;
                        case eUsageType.Page_button:
                            e.InfoMessage = "Alarms not available on page button channel";
                            e.Effect = DragDropEffects.None;
                            return;
                        case eUsageType.Alarm_button:
                            e.InfoMessage = "Alarms not available on alarm button channel";
                            e.Effect = DragDropEffects.None;
                            return;
                    }
                }

                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Runs only after ModelCanDrop allowed Copy, so the first source model is a channel. The
        /// list is rebuilt from the flags rather than by inserting the row, so ShowAlarmChannels
        /// must come after the flag change.
        /// </summary>
        private void lstAlarms_ModelDropped(object sender, ModelDropEventArgs e)
        {
            ChannelDefinition def = e.SourceModels[0] as ChannelDefinition;

            def.AlarmEnabled = true;

            ShowAlarmChannels();

            project.Dirty = true;
        }

        private void mnuAlarmContext_Opening(object sender, CancelEventArgs e)
        {
            // Delete Alarm needs a selected row to act on.
            mnuDeleteAlarm.Enabled = (lstAlarms.SelectedObject != null);
        }

        /// <summary>
        /// The page list's menu. A new page from it goes after the page right-clicked, or at the
        /// end when the click was on the background.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            System.Drawing.Point p = lstPages.PointToClient(Control.MousePosition);
            ListViewItem item = lstPages.GetItemAt(p.X, p.Y);
            // Keeps the row under the pointer, or the last row index when the click was on empty
            // space. For example, with three pages a background click gives 2, and with no pages
            // it gives -1.
            contextClickIndex = (item != null) ? item.Index : lstPages.Items.Count - 1;
            mnuDeletePage.Enabled = (lstPages.SelectedObject != null);
        }

        /// <summary>
        /// Only custom channels can be deleted; the fixed channels are part of every device image.
        /// </summary>
        private void mnuChannelsContext_Opening(object sender, CancelEventArgs e)
        {
            // New Custom Channel is offered only while at least one of the custom types is still
            // free.
            mnuNewCustomChannel.Enabled = (project != null && FreeCustomChannelType() != eChannelType.Unassigned);
            // The type test is also false when nothing is selected.
            mnuDeleteChannel.Enabled = (lstChannels.SelectedObject is CustomCANDefinition);
        }

        private void newCustomChannelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (project != null)
            {
                // NewCustomChannel returns null when no custom type is free; otherwise the new
                // channel is selected and scrolled into view.
                CustomCANDefinition def = NewCustomChannel();
                if (def != null)
                {
                    lstChannels.SelectedObject = def;
                    lstChannels.EnsureModelVisible(def);
                }
            }
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CustomCANDefinition def = lstChannels.SelectedObject as CustomCANDefinition;
            if (project != null && def != null)
            {
                // The property grid is cleared before the channel leaves the project so it no
                // longer shows the removed object.
                propChannel.SelectedObject = null;
                project.RemoveChannel(def);
            }
        }

        /// <summary>
        /// The first of Custom1 to Custom10 that the project has no channel for, or Unassigned when
        /// all are in use.
        /// </summary>
        private eChannelType FreeCustomChannelType()
        {
            // Steps through every enum value from Custom1 to Custom10 in order, so the lowest free
            // type wins. For example, with Custom1 and Custom3 in use it returns Custom2, which
            // lets a deleted slot be reused.
            for (eChannelType t = eChannelType.Custom1; t <= eChannelType.Custom10; t++)
            {
                if (project.Channels[t] == null)
                    return t;
            }
            return eChannelType.Unassigned;
        }

        /// <summary>
        /// Adds a custom CAN channel under the first free custom type, named as
        /// CustomCANDefinition.FromBinary names one read from the dash. Null when none is free.
        /// </summary>
        private CustomCANDefinition NewCustomChannel()
        {
            eChannelType type = FreeCustomChannelType();
            if (type == eChannelType.Unassigned)
                return null;

            // The number is the type's offset from Custom1 plus one, so Custom1 gives "Custom 1".
            string name = string.Format("Custom {0}", type - eChannelType.Custom1 + 1);
            CustomCANDefinition def = new CustomCANDefinition() { ChannelType = type, Name = name, Label = name };
            project.AddChannel(def);
            return def;
        }

        /// <summary>
        /// Removes the selected alarm by clearing its channel's AlarmEnabled flag. The channel
        /// stays in the project, and the list is rebuilt from the flags.
        /// </summary>
        private void deleteToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            if (lstAlarms.SelectedObject != null)
            {
                ChannelDefinition def = lstAlarms.SelectedObject as ChannelDefinition;

                def.AlarmEnabled = false;

                ShowAlarmChannels();

                project.Dirty = true;
            }
        }

        private void lstAlarms_MouseHover(object sender, EventArgs e)
        {
            // The pointer position is converted to form coordinates because the tip is shown
            // relative to the form, not the list.
            toolTip2.Show("Drag and drop channels from the right of the page onto the list to create an alarm.", this, PointToClient(Control.MousePosition));
        }

        private void lstAlarms_MouseLeave(object sender, EventArgs e)
        {
            toolTip2.Hide(this);
        }
        #endregion

        #region Menu Events

        /// <summary>
        /// Applies the same enabling rules as the context menus, worked out again on every opening
        /// because the selections change in between.
        /// </summary>
        private void mnuEdit_DropDownOpening(object sender, EventArgs e)
        {
            delMenuItem.Enabled = (lstPages.SelectedObject != null);
            mnuTopNewCustomChannel.Enabled = (project != null && FreeCustomChannelType() != eChannelType.Unassigned);
            mnuTopDeleteChannel.Enabled = (lstChannels.SelectedObject is CustomCANDefinition);
            mnuTopDeleteAlarm.Enabled = (lstAlarms.SelectedObject != null);
        }

        private void mnuTopNewLandscape_Click(object sender, EventArgs e)
        {

        }

        private void mnuTopNewPortrait_Click(object sender, EventArgs e)
        {

        }

        private void resetOdometerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Hands an odometer reset message to CommsManager for the connected dash.
            CommsManager.AddMessage(new OdometerResetMessage());
        }

        private void importOBD2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The tab is switched first so the import list is visible while it scans.
            tabMain.SelectedTab = tabOBD2Import;
            obD2ImportList.StartScan();
        }

        private void importFromDBCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tabMain.SelectedTab = tabDBCImport;
            dbcImportList.ShowDBC();
        }
#endregion

        /// <summary>
        /// On every tab change, binds the aux, gear calculation test and auto page jump editors to
        /// the current project's objects, so they follow a newly loaded project. project is read
        /// directly here, so it must not be null.
        /// </summary>
        private void tabMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            auxUsage1.Project = project;
            auxUsage2.Project = project;

            auxUsage1.Aux = project.Aux1;
            auxUsage2.Aux = project.Aux2;
            
            GearCalcTest.Project = project;
            GearCalcTest.Condition = project.GearCalcTest;
            autoJump1.Project = project;
            autoJump1.Jump = project.AutoPageJump;

            if(tabMain.SelectedTab == tabDataLogging)
            {
                // The data logging channel list is refreshed only when its tab is the one
                // selected.
                dataLogging1.RefreshChannels(null);
            }
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Bootloader b = new Bootloader();
            // Starts the bootloader with the dash version the form holds.
            b.Begin(DashVersion);
        }

        private void tmrOpenFile_Tick(object sender, EventArgs e)
        {
            // CreateSubKey opens the key, or creates it if absent, so the value read below never
            // fails for a missing key.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Zenretia\Zenretia Display2");

            string fileToOpen = key.GetValue("run", "") as string;

            if (!string.IsNullOrEmpty(fileToOpen))
            {
                // The value is cleared before anything else, so the path is handled once, even
                // when the file no longer exists.
                key.SetValue("run", "");

                if (System.IO.File.Exists(fileToOpen))
                {
                    if (WindowState == FormWindowState.Minimized)
                    {
                        WindowState = FormWindowState.Normal;
                    }

                    // Pending cell edits in the four editable lists are committed before the
                    // current project can be closed and replaced.
                    lstTemplates.FinishCellEdit();
                    lstTemplateChannels.FinishCellEdit();
                    lstGears.FinishCellEdit();
                    lstAlarms.FinishCellEdit();

                    // The new file is opened only if the user does not cancel closing the current
                    // project (OpenProjectFile asks). The window is brought to the front either way.
                    OpenProjectFile(fileToOpen);
                    
                    WindowsAPI.BringToFront(this);
                }
            }
            // Mono keeps an open key's values in memory; closing it lets the next tick read what
            // another copy wrote.
            key.Close();
        }

        private void mnuSerialPort_Click_1(object sender, EventArgs e)
        {

        }
        
        private void frmMain_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Shift+D shows or hides the debug tab by attaching it to tabMain or detaching
            // it, and selects the tab when it has just been shown.
            if (e.Control && e.Shift && (e.KeyCode == Keys.D))
            {
                tabDebug.Parent = (tabDebug.Parent == null ? tabMain : null);

                if (tabDebug.Parent != null)
                {
                    tabMain.SelectTab(tabDebug);
                }
            }
        }

        #region Debug

        private void btnDebugClear_Click(object sender, EventArgs e)
        {
            txtDebug.Text = "";
        }

        private void btnDebugCopy_Click(object sender, EventArgs e)
        {
            txtDebug.SelectAll();
            txtDebug.Copy();
            txtDebug.SelectionLength = 0; // nice to deselect text when you copy it so you dont't end up deleting it by accident
        }

        /// <summary>
        /// Keeps roughly the last 5000 characters: before a line is added, anything beyond that is
        /// cut from the front, so 5200 characters become the final 5000. Each line starts with the
        /// time to the millisecond. s must not be null, since ToString is called on it.
        /// </summary>
        private void Debug(object s)
        {
            if (txtDebug.TextLength > 5000)
            {
                txtDebug.Text = txtDebug.Text.Substring(txtDebug.TextLength - 5000);
            }

            string txt = string.Format("{0}  {1}\r\n", DateTime.Now.ToString("HH:mm:ss:fff"), s.ToString());

            txtDebug.Text += txt;
            // Moving the caret to the end and scrolling keeps the newest line in view.
            txtDebug.SelectionStart = txtDebug.Text.Length;
            txtDebug.ScrollToCaret();
        }
        #endregion

        /// <summary>
        /// Runs once because it stops itself. It selects the saved serial port if the scanner lists
        /// it; otherwise CommsManager.Port is left as it was. The port menu's opening handler is
        /// then called with null arguments to refresh the menu.
        /// </summary>
        private void timReopen_Tick(object sender, EventArgs e)
        {
            timReopen.Stop();
            Debug("Default port " + Properties.Settings.Default.SerialPort);
            IList<CommPortName> ports = scanner.AvailablePortNames;
            foreach (CommPortName portName in ports)
            {
                if (portName.PortName.Equals(Properties.Settings.Default.SerialPort))
                {
                    CommsManager.Port = portName.PortName;
                    break;
                }
            }
            mnuSerialPort_DropDownOpening(null, null);
        }

        /// <summary>
        /// One-shot delayed scan: it scans only if waitDevNodesChanged was set, and clears the flag
        /// first.
        /// </summary>
        private void timWM_Tick(object sender, EventArgs e)
        {
            timWM.Stop();            
            if (waitDevNodesChanged)
            {
                waitDevNodesChanged = false;
                Debug("Belated scan for ports");
                scanner.ScanForPorts();
            }
        }

        private void frmMain_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Rejects a new page name that matches another page's name, ignoring case. For example,
        /// renaming "Main" to "main" passes, because the page itself is skipped, and marks the
        /// project dirty.
        /// </summary>
        private void lstPages_CellEditValidating(object sender, CellEditEventArgs e)
        {
            Page p = e.ListViewItem.RowObject as Page;
            string newName = e.NewValue.ToString().Trim();

            // The trimmed name is compared case-sensitively, so an unchanged name returns without
            // marking the project dirty. e.NewValue must not be null.
            if(p.Name.Equals(newName))
            {
                // no change wanted
                return;
            }

            foreach (Page x in Project.CurrentProject.Pages)
            {
                if ((x != p) && x.Name.Equals(newName, StringComparison.InvariantCultureIgnoreCase))
                {
                    MessageBox.Show(string.Format("A page named '{0}' already exists.", newName));
                    e.Cancel = true;
                    return;
                }
            }

            Project.CurrentProject.Dirty = true;
        }

        private void mnuNewLandscape_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer's components container, if any, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
