/*
 * Runs the main window's project, page and serial-link workflow: it sets up menus, list views and
 * event hooks when the window first shows, then opens, creates, saves and closes projects and
 * keeps the page list, channel list and mimic preview in step with the current project. The
 * `project` field is the shared state: CloseProject and ShowProject or CreateNewProject attach and
 * detach its event handlers, and DrawMimic redraws from it after nearly every change. Serial work
 * goes through CommsManager: a download encodes the project into a length-prefixed byte image and
 * queues it in chunks with a CRC, and a receive queues reads of the length word. Live channel data
 * arrives as channel events that only queue the channel under a lock, and port arrival and removal
 * events from the scanner are marshalled to the UI thread before use. Closing compares the
 * project's CRC with the dashboard's and can defer the close until a download finishes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Zenretia.Config;
using Microsoft.Win32;
using SerialComms;
using Utilities;

namespace Zenretia.Dashboarder
{
    public partial class frmMain : Form
    {

        /// <summary>
        /// Runs once, after the form is first displayed. Every handler is attached before the
        /// project is opened and before the port scan starts, so no event from either step reaches
        /// an unhooked form.
        /// </summary>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            // Detaching the tab from its parent removes the debug page from the tab strip while
            // keeping the control alive.
            tabDebug.Parent = null;
            Debug("Started");

            // Builds the new-page menus from the image lists, once for the top menu and once for
            // the second menu. Each item's Tag holds a zero-based template index taken from the
            // first digit run in the image key. For example, a key containing "3" gives Tag 2. A
            // key with no digits gives an empty match, and int.Parse then throws.
            for (int i = 0; i < imageListLandscape.Images.Count; i++)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(string.Format("Landscape {0}", i + 1));
                mnuTopNewLandscape.DropDownItems.Add(item);
                item.Image = imageListLandscape.Images[i];
                string num = Regex.Match(imageListLandscape.Images.Keys[i], @"\d+").Value;
                item.Tag = int.Parse(num) - 1;
                item.Click += new EventHandler(mnuNewPage_Click);
            }
            // Same numbering for the portrait templates. PageTemplateImageGetter relies on this
            // key-to-index rule to find a page's thumbnail.
            for (int i = 0; i < imageListPortrait.Images.Count; i++)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(string.Format("Portrait {0}", i + 1));
                mnuTopNewPortrait.DropDownItems.Add(item);
                item.Image = imageListPortrait.Images[i];
                string num = Regex.Match(imageListPortrait.Images.Keys[i], @"\d+").Value;
                item.Tag = int.Parse(num) - 1;
                item.Click += new EventHandler(mnuNewPage_Click);
            }
            // The second pair of menus repeats the two loops above. DrawMimic later shows only the
            // pair that matches the project's orientation.
            for (int i = 0; i < imageListLandscape.Images.Count; i++)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(string.Format("Landscape {0}", i + 1));
                mnuNewLandscape.DropDownItems.Add(item);
                item.Image = imageListLandscape.Images[i];
                string num = Regex.Match(imageListLandscape.Images.Keys[i], @"\d+").Value;
                item.Tag = int.Parse(num) - 1;
                item.Click += new EventHandler(mnuNewPage_Click);
            }
            for (int i = 0; i < imageListPortrait.Images.Count; i++)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(string.Format("Portrait {0}", i + 1));
                mnuNewPortrait.DropDownItems.Add(item);
                item.Image = imageListPortrait.Images[i];
                string num = Regex.Match(imageListPortrait.Images.Keys[i], @"\d+").Value;
                item.Tag = int.Parse(num) - 1;
                item.Click += new EventHandler(mnuNewPage_Click);
            }

            // Page reordering uses the rearranging sink. lstPages_ModelCanDrop and
            // lstPages_ModelDropped decide what a drop does.
            dropSink = new RearrangingDropSink(true);
            dropSink.CanDropBetween = true;
            dropSink.CanDrop += new EventHandler<BrightIdeasSoftware.OlvDropEventArgs>(dropSink_CanDrop);
            dropSink.CanDropOnBackground = false;
            lstPages.DropSink = dropSink;

            chanSink = new ChannelDropSink();
            lstChannels.DropSink = chanSink;

            // CommsManager events are subscribed only here and are never removed in this code, so
            // they span every project opened in this window.
            CommsManager.Debug += new EventHandler<DebugEventArgs>(CommsDebug);
            CommsManager.LinkState += new EventHandler<EventArgs>(LinkState);
            CommsManager.Received += new EventHandler<SerialMessageEventArgs>(Received);

            colTxMsgChannel.AspectGetter = TxMsgChannelAspectGetter;
            colTxMsgOnValue.AspectGetter = TxMsgOnValueAspectGetter;
            colTxMsgOffValue.AspectGetter = TxMsgOffValueAspectGetter;

            scanner.PortAdded += new EventHandler<ScannerEventArgs>(scanner_PortAdded);
            scanner.PortRemoved += new EventHandler<ScannerEventArgs>(scanner_PortRemoved);

            // The hex/decimal and raw/voltage menu pairs are set as opposites from one saved
            // boolean each, so exactly one item of each pair is checked.
            mnuShowAsHex.Checked = Properties.Settings.Default.CANIdsAsHex;
            mnuShowAsDecimal.Checked = !Properties.Settings.Default.CANIdsAsHex;
            showRawADCToolStripMenuItem.Checked = Properties.Settings.Default.ShowRawADC;
            showADCAsVoltageToolStripMenuItem.Checked = !Properties.Settings.Default.ShowRawADC;

            colChannelAbbr.GroupKeyGetter = GroupKeyGetter;
            colChannelValue.GroupKeyGetter = GroupKeyGetter;

            mainPageColumn.ImageGetter = PageTemplateImageGetter;
            ConditionalColourListEditor.ElementChanged += new EventHandler<PropertyValueChangedEventArgs>(propChannel_PropertyValueChanged);
            // Element 0 of the command line is the program itself, so element 1 is the first
            // argument, treated as a project path. With no argument, default.ini in defaultFolder
            // is opened if it exists. Otherwise a new project is created.
            string[] args = Environment.GetCommandLineArgs();
            if (args.Length > 1)
                OpenProjectFile(args[1]);
            else
            {
                string filename = string.Format("{0}\\default.ini", defaultFolder);
                if (File.Exists(filename))
                    OpenProjectFile(filename);
                else
                {
                    CreateNewProject();
                    DrawMimic();
                }
            }

            // The progress form is created after the project is loaded. Its Closed event drives
            // the deferred close in frmMain_FormClosing.
            frmProgress = new Progress();
            frmProgress.Closed += new EventHandler(frmProgress_Closed);
            // The odometer reset item stays hidden unless the machine-wide registry value parses
            // as true. A missing key, a value that doesn't parse, or any exception during the read
            // all leave it hidden.
            resetOdometerToolStripMenuItem.Visible = false;
            try
            {
                RegistryKey GeneralSettingsKey = Registry.LocalMachine.OpenSubKey(@"Software\Zenretia Display 2", false);
                if (GeneralSettingsKey != null)
                {
                    // GetValue returns the default false when the value is missing, and ToString
                    // turns that into "False". That parses as false, so a missing value keeps the
                    // item hidden.
                    string val = GeneralSettingsKey.GetValue(@"superduperuser", false).ToString();
                    bool result = false;
                    if (bool.TryParse(val, out result))
                        resetOdometerToolStripMenuItem.Visible = result;
                }
            }
            catch (Exception)
            {
            }

            // The scan comes last, so any PortAdded event it raises already finds the handlers and
            // the loaded settings in place.
            scanner.ScanForPorts();
        }

        /// <summary>
        /// Returns the image key whose first digit run, minus one, equals the page's template
        /// index, using the same rule as the new-page menu Tags. Returns null when no key matches,
        /// which leaves the row without an image. It searches whichever image list DrawMimic last
        /// assigned for the current orientation.
        /// </summary>
        private object PageTemplateImageGetter(object rowobject)
        {
            Page page = rowobject as Page;

            foreach (string key in lstPages.LargeImageList.Images.Keys)
            {
                string num = Regex.Match(key, @"\d+").Value;
                int i = int.Parse(num) - 1;
                if (i == page.Template)
                    return key;
            }
            return null;
        }

        /// <summary>
        /// The form closes here only when a close was deferred until a download's progress form
        /// finished; see frmMain_FormClosing.
        /// </summary>
        private void frmProgress_Closed(object sender, EventArgs e)
        {
            if (closeAfterDownload)
                Close();
        }

        /// <summary>
        /// The scanner can raise this off the UI thread. Invoke re-runs the handler synchronously
        /// on the UI thread before any control or CommsManager is touched.
        /// </summary>
        void scanner_PortAdded(object sender, ScannerEventArgs e)
        {
            if (InvokeRequired)
            {
                EventHandler<ScannerEventArgs> ev = new EventHandler<ScannerEventArgs>(scanner_PortAdded);
                Invoke(ev, new object[] { sender, e });
                return;
            }
            Debug(string.Format("Port added {0}", e.ComPort.FriendlyName));
            // Acts only while the link is closed. With no port chosen yet in this session, only
            // the port saved in settings is taken up. With a port chosen, only that same port
            // being re-attached is opened.
            if (!CommsManager.IsOpen)
            {
                if (CommsManager.Port == null)
                {
                    if (e.ComPort.PortName.Equals(Properties.Settings.Default.SerialPort))
                    {
                        Debug("set port and open");
                        waitcomms.StartWait();
                        CommsManager.Port = e.ComPort.PortName;
                        // If CommsManager.Port reads back empty after the assignment, timReopen is
                        // started and the method returns.
                        if (string.IsNullOrEmpty(CommsManager.Port))
                        {
                            timReopen.Start();
                            return;
                        }
                    }
                }
                else if (e.ComPort.PortName.Equals(CommsManager.Port))
                {
                    Debug("open port");
                    CommsManager.Open(null);
                    // An empty Port after Open is handled the same way: the reopen timer starts
                    // and the wait indicator is restarted.
                    if (string.IsNullOrEmpty(CommsManager.Port))
                    {
                        timReopen.Start();
                        waitcomms.StartWait();
                    }
                }
            }
        }

        /// <summary>
        /// Marshalled to the UI thread like PortAdded. The link is closed only when the port that
        /// vanished is the one in use.
        /// </summary>
        void scanner_PortRemoved(object sender, ScannerEventArgs e)
        {
            if (InvokeRequired)
            {
                EventHandler<ScannerEventArgs> ev = new EventHandler<ScannerEventArgs>(scanner_PortRemoved);
                Invoke(ev, new object[] { sender, e });
                return;
            }
            Debug(string.Format("Port removed {0}", e.ComPort.FriendlyName));
            if (CommsManager.IsOpen && e.ComPort.PortName == CommsManager.Port)
            {
                Debug("Close port");
                CommsManager.Close();
            }
        }

        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closes the serial link before the application exits, whichever path led to the form
            // closing.
            CommsManager.Close();
            Application.Exit();
        }

        private void frmMain_Resize(object sender, EventArgs e)
        {
            // The channel list takes the top half of the right panel. DrawMimic recentres the
            // mimic for the new size.
            lstChannels.Height = pnlRight.Height / 2;
            DrawMimic();
        }

        /// <summary>
        /// The clicked item's Tag is the template index set up in frmMain_Shown. Template 9 is the
        /// diagnostics page: a second one is refused, and the first needs a Yes to the warning.
        /// </summary>
        private void mnuNewPage_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            int index = (int)item.Tag;
            if (index == 9)
            {
                foreach (Page p in project.Pages)
                    if (p.Template == 9)
                    {
                        MessageBox.Show("Only a single diagnostics page is supported.");
                        return;
                    }
                if (MessageBox.Show("This page can only be viewed by holding the page select button during power-up, do you wish to continue?", "Diagnostics Page", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    return;
            }
            // The new page goes directly after the selected page. For example, with the third page
            // selected (index 2) it is inserted at index 3. With nothing selected, the last stored
            // contextClickIndex is used.
            if (lstPages.SelectedObject != null)
                contextClickIndex = lstPages.SelectedIndex;
            Page page = project.AddScreen(contextClickIndex + 1, index);
            page.Name = project.Pages.GeneratePageName();
            // The list is rebound to the project's page collection, and the new page is then
            // selected and scrolled into view.
            lstPages.SetObjects(project.Pages);
            lstPages.SelectedObject = page;
            lstPages.EnsureModelVisible(page);
        }

        private void abMenuItem_Click(object sender, EventArgs e)
        {
            AboutDialog about = new AboutDialog();
            about.ShowDialog();
        }

        private void mnuSerialPort_DropDownOpening(object sender, EventArgs e)
        {
            Debug("Available Ports:");
            // Rebuilds the port submenu from the scanner's current list each time it opens.
            IList<CommPortName> items = scanner.AvailablePortNames;

            // Old handlers are detached before Clear so the discarded items hold no references to
            // this form.
            foreach (ToolStripMenuItem mi in mnuSerialPort.DropDownItems)
                mi.Click -= new EventHandler(mnuSerialPort_Click);

            mnuSerialPort.DropDownItems.Clear();

            foreach (CommPortName port in items)
            {
                ToolStripMenuItem mi = new ToolStripMenuItem(port.FriendlyName);
                // Each item carries its CommPortName in Tag, which mnuSerialPort_Click reads back.
                mi.Tag = port;
                mi.CheckOnClick = true;
                mi.Click += new EventHandler(mnuSerialPort_Click);
                mnuSerialPort.DropDownItems.Add(mi);
                Debug(port.FriendlyName);
            }
            // Checks only the item whose port name equals the port CommsManager holds. With no
            // port set, every item stays unchecked.
            if (CommsManager.Port != null)
            {
                foreach (ToolStripMenuItem mi in mnuSerialPort.DropDownItems)
                {
                    mi.Checked = (mi.Tag as CommPortName).PortName.Equals(CommsManager.Port);
                }
            }
        }

        /// <summary>
        /// Detaches this form from the current project's channel and modification events and
        /// empties the three lists bound to it. The `project` field itself is left set; callers
        /// replace it afterwards.
        /// </summary>
        private void CloseProject()
        {
            if (project != null)
            {
                foreach (ChannelDefinition def in project.Channels)
                    def.DataChanged -= new EventHandler(def_DataChanged);

                project.ChannelModified -= new Project.ChannelModifiedEventHandler(project_ChannelModified);
                lstPages.SetObjects(null);
                lstChannels.SetObjects(null);
                lstTemplates.SetObjects(null);
            }
        }

        /// <summary>
        /// Order matters: the old project is detached first, then the new one gets its fixed
        /// channels before any channel handler or list binding sees it.
        /// </summary>
        private void CreateNewProject()
        {
            CloseProject();
            project = new Project();
            project.CreateFixedChannels();
            project.ChannelModified += new Project.ChannelModifiedEventHandler(project_ChannelModified);
            if (project != null)
                this.Text = string.Format("{0} {1}", Path.GetFileName(project.PathName), (project.Dirty ? "*" : ""));

            project.Channels.Start();
            foreach (ChannelDefinition def in project.Channels)
                def.DataChanged += new EventHandler(def_DataChanged);

            lstChannels.SetObjects(project.Channels);
            lstTemplates.SetObjects(project.TxTemplates);
            propChannel.SelectedObject = null;
            lstPages.SetObjects(project.Pages);
            DrawMimic();
            // Calls the tab-change handler directly, as if the user had switched tabs.
            tabMain_SelectedIndexChanged(null, null);
        }

        private void newMenuItem_Click(object sender, EventArgs e)
        {
            // FinishCellEdit commits any cell edit still open in the four editable lists, so that
            // edit reaches the project before the Dirty check and any save. Every project-level
            // command below does the same.
            lstTemplates.FinishCellEdit();
            lstTemplateChannels.FinishCellEdit();
            lstGears.FinishCellEdit();
            lstAlarms.FinishCellEdit();

            if (!CheckCloseCancel())
                CreateNewProject();
        }

        /// <summary>
        /// Returns true when the caller must abort: either the user pressed Cancel, or chose Yes
        /// and the save failed. It returns false when there is no project, nothing is modified, the
        /// user chose No, or the save succeeded. A minimized window is restored first so the prompt
        /// is seen.
        /// </summary>
        public bool CheckCloseCancel()
        {
            bool result = false;
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            if (project != null)
                if (project.Dirty)
                    switch (MessageBox.Show(string.IsNullOrEmpty(project.PathName) ? string.Format("Unsaved file - save?", project.PathName) : string.Format("File '{0}' has been modified - save?", project.PathName), "Save", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                    {
                        case DialogResult.No:
                            break;
                        case DialogResult.Yes:
                            if (!SaveProject())
                                result = true;
                            break;
                        case DialogResult.Cancel:
                            result = true;
                            break;
                    }
            return result;
        }

        private void saveMenuItem_Click(object sender, EventArgs e)
        {
            lstTemplates.FinishCellEdit();
            lstTemplateChannels.FinishCellEdit();
            lstGears.FinishCellEdit();
            lstAlarms.FinishCellEdit();
            SaveProject();
        }

        /// <summary>
        /// True only when a project exists and Save reports success. Only then is the path added to
        /// the recent-files menu.
        /// </summary>
        private bool SaveProject()
        {
            if (project != null)
                if (project.Save())
                {
                    AddToRecentFiles(project.PathName);
                    return true;
                }

            return false;
        }

        private void openMenuItem_Click(object sender, EventArgs e)
        {
            lstTemplates.FinishCellEdit();
            lstTemplateChannels.FinishCellEdit();
            lstGears.FinishCellEdit();
            lstAlarms.FinishCellEdit();
            OpenProjectFile();
        }

        private void OpenRecentFile(int number, string filename)
        {
            lstTemplates.FinishCellEdit();
            lstTemplateChannels.FinishCellEdit();
            lstGears.FinishCellEdit();
            lstAlarms.FinishCellEdit();
            // OpenProjectFile asks about saving the open project itself.
            if (File.Exists(filename))
            {
                // Moves the chosen entry to the top of the recent list before opening it. A file
                // that no longer exists is dropped from the list, and the list is saved straight
                // away.
                mruMenu.SetFirstFile(number);
                OpenProjectFile(filename);
            }
            else
            {
                MessageBox.Show("File no longer exists", "Open Recent", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                mruMenu.RemoveFile(filename);
                mruMenu.SaveToRegistry();
            }

            // The clear-history item is shown only while the list has entries.
            mnuClearHistory.Visible = mruMenu.NumEntries > 0;
        }

        /// <summary>
        /// Load() with no name asks the user for a file. A null result, such as a cancel, keeps
        /// the open project; with none open yet it falls back to a new empty project.
        /// </summary>
        private void OpenProjectFile(string filename = null)
        {
            // Nothing is loaded if the user cancels the save prompt or the save fails.
            if (!CheckCloseCancel())
            {
                Project loaded;
                if (string.IsNullOrEmpty(filename))
                    loaded = Project.Load();
                else
                    loaded = Project.Load(filename);

                if (loaded == null)
                {
                    // A null load result with no project open yet still leaves the window with a
                    // usable empty project.
                    if (project == null)
                        CreateNewProject();
                    else
                        Project.CurrentProject = project;
                    return;
                }

                // The old project is detached before the field is replaced, so its channels stop
                // queueing live data into newMessages.
                CloseProject();
                project = loaded;
                ShowProject();
                AddToRecentFiles(project.PathName);
            }
        }

        /// <summary>
        /// Shows a newly opened or received project in the window and follows its channels.
        /// </summary>
        private void ShowProject()
        {
            // Redraws and wires up the project now held in `project`, then binds the three lists.
            // The first page is selected when there is one.
            DrawMimic();
            tabMain_SelectedIndexChanged(null, null);
            project.ChannelModified += new Project.ChannelModifiedEventHandler(project_ChannelModified);
            project.Channels.Start();
            foreach (ChannelDefinition def in project.Channels)
                def.DataChanged += new EventHandler(def_DataChanged);

            lstPages.SetObjects(project.Pages);
            if (project.Pages.Count > 0)
                lstPages.SelectedObject = project.Pages[0];

            lstChannels.SetObjects(project.Channels);
            lstTemplates.SetObjects(project.TxTemplates);
        }

        /// <summary>
        /// Each addition is written to the registry at once, so the recent list survives a crash.
        /// </summary>
        private void AddToRecentFiles(string newPath)
        {
            mruMenu.AddFile(newPath);
            mruMenu.SaveToRegistry();
            mnuClearHistory.Visible = mruMenu.NumEntries > 0;
        }

        private void mnuClearHistory_Click(object sender, EventArgs e)
        {
            // No is the default button, so pressing Enter keeps the history.
            if (MessageBox.Show("Clear history of previously opened files?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                mruMenu.RemoveAll();
                mruMenu.SaveToRegistry();
                mnuClearHistory.Visible = mruMenu.NumEntries > 0;
            }
        }

        /// <summary>
        /// Saves the chosen port to settings. scanner_PortAdded compares arriving ports against
        /// this saved name to reconnect automatically.
        /// </summary>
        private void mnuSerialPort_Click(object sender, EventArgs e)
        {
            CommPortName portName = (sender as ToolStripMenuItem).Tag as CommPortName;

            Properties.Settings.Default.SerialPort = portName.PortName;
            Properties.Settings.Default.Save();

            Debug(string.Format("select {0}", portName.FriendlyName));
            CommsManager.Port = portName.PortName;
            // Logs whether CommsManager kept the assigned port, by reading it back.
            Debug(string.Format("CommsManager.Port=> {0}", string.IsNullOrEmpty(CommsManager.Port) ? "null" : CommsManager.Port));
        }

        private void downloadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lstTemplates.FinishCellEdit();
            lstTemplateChannels.FinishCellEdit();
            lstGears.FinishCellEdit();
            lstAlarms.FinishCellEdit();
            // The download is built only after an explicit Yes, and only if a project is open.
            if (MessageBox.Show("This will overwrite all existing settings in the dashboard.\r\nDo you wish to continue?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                if (project != null)
                {
                    // Encode current configuration - this will include a leading word giving the length
                    MemoryStream objMemStream = new MemoryStream();
                    // GetBinary writes the encoded configuration. The stream's Position afterwards
                    // is taken as its byte count.
                    BinaryWriter objBinStream = new BinaryWriter(objMemStream);
                    project.GetBinary(objBinStream);

                    // Encode configuration into device format,
                    // first write a word at the beginning of the file giving the length
                    MemoryStream objMemStreamLen = new MemoryStream();
                    BinaryWriter objBinStreamLen = new BinaryWriter(objMemStreamLen);

                    // The cast keeps only the low 16 bits of the count. BinaryWriter writes the
                    // UInt16 little-endian, in two bytes, ahead of the payload.
                    UInt16 nEncLength = (UInt16)objMemStream.Position;
                    objBinStreamLen.Write(nEncLength);
                    objBinStreamLen.Write(objMemStream.ToArray());
                    objBinStreamLen.Flush();
                    byte[] ConfigDataWithLen = objMemStreamLen.ToArray();


                    // Send configuration to device
                    int nTotalSize = nEncLength + 2, nWriteLocation = 0, nFirstMessage = 0;

                    // The first message carries just the 2-byte length word and is queued twice.
                    // Later messages carry up to CONFIG_XFER_SIZE bytes each, at increasing
                    // StartLocation. For example, with 100 encoded bytes and a transfer size of
                    // 32, the total is 102: 2 bytes at 0, then 32 at 2, 32 at 34, 32 at 66 and 4
                    // at 98. That is five chunks, so nFirstMessage ends at 5.
                    while (nTotalSize > 0)
                    {
                        int nSize;
                        if (nFirstMessage == 0)
                            nSize = 2; // Write the length first
                        else
                            nSize = Math.Min(SerialEncDec.CONFIG_XFER_SIZE, nTotalSize);

                        WriteConfigMessage writeConfig = new WriteConfigMessage();
                        writeConfig.Data = new byte[nSize];
                        Array.Copy(ConfigDataWithLen, nWriteLocation, writeConfig.Data, 0, nSize);
                        writeConfig.StartLocation = nWriteLocation;
                        writeConfig.Length = nSize;
                        CommsManager.AddMessage(writeConfig);

                        // Redundancy against partially overwrite length problem
                        if (nFirstMessage == 0)
                            CommsManager.AddMessage(writeConfig);

                        nTotalSize -= nSize;
                        nWriteLocation += nSize;
                        nFirstMessage++;
                    }

                    // Make sure that the device knows that configuration has been sent and CRC is correct
                    FlashConfig flashConfig = new FlashConfig();
                    // The CRC covers the length word plus the payload, nEncLength + 2 bytes. This
                    // is the same value ProjectCRC computes, so a dashboard that accepted the
                    // download matches on the close check.
                    flashConfig.CRC = CRCChecker.GetCRC(objMemStreamLen.ToArray(), nEncLength + 2);
                    flashConfig.Length = nEncLength;
                    CommsManager.AddMessage(flashConfig);
                    // Ask again what the dash holds, so DashCRC follows the configuration just sent.
                    CommsManager.AddMessage(new FlashQueryMessage());
                    // Start form indicating progress
                    frmProgress.StartProgress("Send Configuration To Dashboard", 0, nFirstMessage, true);
                }
        }

        /// <summary>
        /// Starts a read of the dashboard's configuration by requesting its 2-byte length word at
        /// offset 0. The receive buffer and decodingConfig are reset first, so a new read never
        /// appends to an earlier one.
        /// </summary>
        private void receiveFromDashboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lstTemplates.FinishCellEdit();
            lstTemplateChannels.FinishCellEdit();
            lstGears.FinishCellEdit();
            lstAlarms.FinishCellEdit();
            memConfigRead = new MemoryStream();
            binConfigRead = new BinaryWriter(memConfigRead);
            decodingConfig = false;
            ReadConfigMessage readConfig = new ReadConfigMessage();
            readConfig.StartLocation = 0;
            readConfig.Length = 2;
            CommsManager.AddMessage(readConfig); // Read length
            CommsManager.AddMessage(readConfig); // Read setup again - this sometimes fails the first time
            CommsManager.AddMessage(readConfig);
            CommsManager.AddMessage(readConfig);
        }

        private void MenuClose_Click(object sender, EventArgs e)
        {
            Close_doc();
        }
        /// <summary>
        /// Shared by the Close menu: after the save prompt, the window is left with a fresh empty
        /// project rather than none.
        /// </summary>
        private void Close_doc()
        {
            lstTemplates.FinishCellEdit();
            lstTemplateChannels.FinishCellEdit();
            lstGears.FinishCellEdit();
            lstAlarms.FinishCellEdit();
            if (!CheckCloseCancel())
                CreateNewProject();
        }

        private void saveAsMenuItem_Click(object sender, EventArgs e)
        {
            lstTemplates.FinishCellEdit();
            lstTemplateChannels.FinishCellEdit();
            lstGears.FinishCellEdit();
            lstAlarms.FinishCellEdit();
            // The recent-files list is updated only when Save As reports success.
            if (project != null)
                if (project.SaveAs())
                    AddToRecentFiles(project.PathName);
        }

        private void exitMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Rebuilds the same length-prefixed image as the download and returns its CRC. This lets
        /// frmMain_FormClosing compare the project against DashCRC without sending anything.
        /// </summary>
        private UInt16 ProjectCRC()
        {
            // Encode current configuration - this will include a leading word giving the length
            MemoryStream objMemStream = new MemoryStream();
            BinaryWriter objBinStream = new BinaryWriter(objMemStream);
            project.GetBinary(objBinStream);


            // Encode configuration into device format,
            // first write a word at the beginning of the file giving the length
            MemoryStream objMemStreamLen = new MemoryStream();
            BinaryWriter objBinStreamLen = new BinaryWriter(objMemStreamLen);


            UInt16 nEncLength = (UInt16)objMemStream.Position;


            objBinStreamLen.Write(nEncLength);
            objBinStreamLen.Write(objMemStream.ToArray());
            objBinStreamLen.Flush();
            // Generate CRC
            byte[] ConfigDataWithLen = objMemStreamLen.ToArray();
            return CRCChecker.GetCRC(ConfigDataWithLen, nEncLength + 2);
        }

        // Set once the close is decided: Mono's Application.Exit raises FormClosing on this form
        // again, and each pass would call Application.Exit anew.
        private bool exiting;

        /// <summary>
        /// The exiting flag stops a second pass through this handler from re-running the checks
        /// once the close is decided.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (exiting)
                return;
            lstTemplates.FinishCellEdit();
            lstTemplateChannels.FinishCellEdit();
            lstGears.FinishCellEdit();
            lstAlarms.FinishCellEdit();

            // Window position and size are saved on every close attempt, even one the user later
            // cancels.
            Properties.Settings.Default.DesignerLocX = Location.X;
            Properties.Settings.Default.DesignerLocY = Location.Y;
            Properties.Settings.Default.DesignerWidth = Size.Width;
            Properties.Settings.Default.DesignerHeight = Size.Height;
            Properties.Settings.Default.Save();
            // The CRC check runs only when a project is open, the link is up, and this close isn't
            // the one deferred after a download.
            if (!closeAfterDownload && project != null && CommsManager.IsOpen)
            {
                UInt16 projCRC = ProjectCRC();

                if (DashCRC != projCRC)
                {
                    DialogResult result = MessageBox.Show("Settings have not been downloaded to Dashboard.\r\nDo you want to download?", "Confirm", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    switch (result)
                    {
                        case DialogResult.Cancel:
                            e.Cancel = true;
                            return;
                        // Yes cancels this close and starts a download with closeAfterDownload
                        // set. When the progress form closes, frmProgress_Closed calls Close
                        // again, and this handler then skips the CRC check.
                        case DialogResult.Yes:
                            e.Cancel = true;
                            closeAfterDownload = true;
                            downloadToolStripMenuItem_Click(null, null);
                            return;
                        case DialogResult.No:
                            break;
                    }
                }
            }
            // Cleared before the save prompt so that cancelling it doesn't leave a later close
            // skipping the CRC check.
            closeAfterDownload = false;

            e.Cancel = CheckCloseCancel();
            if (!e.Cancel)
            {
                closeAfterDownload = true;
                project.Dirty = false; // skip updating of settings - just quit 
                exiting = true;
                Application.Exit();
            }
        }

        /// <summary>
        /// Each assignment changes the orientation only when the sender is its own menu item;
        /// otherwise it keeps the current value. For example, clicking mnuPortrait sets Portrait on
        /// the first line, and the second line leaves it unchanged.
        /// </summary>
        private void mnuPageOrientation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (project != null)
            {
                project.Orientation = (sender == mnuPortrait ? eOrientation.Portrait : project.Orientation);
                project.Orientation = (sender == mnuLandscape ? eOrientation.Landscape : project.Orientation);
                DrawMimic();
            }
        }

        private void mnuLabelColour_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.Color = project.GaugeLabelColor.ToColor();
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The chosen colour is stored as its packed ARGB integer and applied through
                // DrawMimic, which also tints the menu item.
                project.GaugeLabelColor = new MyColor(dlg.Color.ToArgb());
                DrawMimic();
            }
        }

        /// <summary>
        /// Re-syncs most of the window from the project: the mimic, the orientation menus, the page
        /// image list, the title, the gear table and the property grids. The gear test group is
        /// disabled first, so it stays disabled when no project is open.
        /// </summary>
        private void DrawMimic()
        {
            grpGearCalcTest.Enabled = false;

            if (project != null)
            {
                mimic.Orientation = project.Orientation;
                // Centres the mimic in the right-hand panel. For example, a panel 800 wide and a
                // mimic 480 wide give Left = 160.
                mimic.Left = (splitContainer2.Panel2.Width - mimic.Width) / 2;
                mimic.Top = (splitContainer2.Panel2.Height - mimic.Height) / 2;
                mimic.GaugeLabelColour = project.GaugeLabelColor.ToColor();
                mimic.GaugeValueTextColour = project.GaugeValueColor.ToColor();

                mnuLabelColour.BackColor = project.GaugeLabelColor.ToColor();

                mnuPortrait.Checked = (project.Orientation == eOrientation.Portrait);
                mnuLandscape.Checked = (project.Orientation == eOrientation.Landscape);

                // Swapping the large image list changes which thumbnails PageTemplateImageGetter
                // can find, so page icons follow the orientation.
                lstPages.LargeImageList = (project.Orientation == eOrientation.Portrait) ? imageListPortrait : imageListLandscape;
                mnuNewPortrait.Available = project.Orientation == eOrientation.Portrait;
                mnuNewLandscape.Available = project.Orientation == eOrientation.Landscape;

                mnuTopNewPortrait.Available = project.Orientation == eOrientation.Portrait;
                mnuTopNewLandscape.Available = project.Orientation == eOrientation.Landscape;

                mimic.Visible = (lstPages.SelectedObject != null);
                mimic.GearTable = project.GearTable;
                if (lstPages.SelectedIndex >= 0)
                {
                    Page page = lstPages.SelectedObject as Page;
                    mimic.Template = page.Template;
                    // Each of the page's channel slots n is filled from the project channel keyed
                    // by page.Channels[n]. Engine speed and gear number are then assigned with
                    // slot -1, outside the page's numbered slots.
                    for (int n = 0; n < page.Channels.Length; n++)
                    {
                        mimic.AssignChannel(project, project.Channels[page.Channels[n]], n);
                    }
                    mimic.AssignChannel(project, project.Channels[eChannelType.EngineSpeed], -1);
                    mimic.AssignChannel(project, project.Channels[eChannelType.GearNumber], -1);
                    mimic.AssignChannel(project, project.Channels[eChannelType.EngineSpeed], -1);
                }

                this.Text = string.Format("{0} {1}", Path.GetFileName(project.PathName), (project.Dirty ? "*" : ""));

                lstGears.SetObjects(project.GearTable);
                // The ratio column and the value column are shown for opposite gear sensor types.
                // RebuildColumns is needed for IsVisible changes to take effect in the list.
                colGearRatio.IsVisible = (project.GearSensorType == eGearSensorType.Calculated);
                colGearValue.IsVisible = (project.GearSensorType != eGearSensorType.Calculated);
                btnSample.Visible = (project.GearSensorType != eGearSensorType.Calculated);
                lstGears.RebuildColumns();
                propProject.SelectedObject = project;
                grpGearCalcTest.Enabled = (project.GearSensorType == eGearSensorType.Calculated);
            }
            // The channel property grid follows the channel list selection even when no project is
            // open.
            propChannel.SelectedObject = lstChannels.SelectedObject;
            propChannel.Refresh();
            mnuDeletePage.Enabled = lstPages.SelectedObject != null;
            delMenuItem.Enabled = lstPages.SelectedObject != null;

            ShowAlarmChannels();
        }

        /// <summary>
        /// Rebuilt from scratch on each call, listing only channels with alarms enabled, in project
        /// order.
        /// </summary>
        private void ShowAlarmChannels()
        {
            lstAlarms.ClearObjects();
            if (project != null)
                foreach (ChannelDefinition def in project.Channels)
                    if (def.AlarmEnabled)
                        lstAlarms.AddObject(def);
        }

        /// <summary>
        /// The sink allows any drag over the page list as a copy. lstPages_ModelCanDrop then
        /// rejects drags that carry anything other than pages.
        /// </summary>
        private void dropSink_CanDrop(object sender, BrightIdeasSoftware.OlvDropEventArgs e)
        {
            e.Handled = true;
            e.Effect = DragDropEffects.Copy;
        }

        private void lstPages_ModelCanDrop(object sender, BrightIdeasSoftware.ModelDropEventArgs e)
        {
            // A single non-Page model in the drag makes the whole drop invalid.
            bool CannotDrop = false;

            e.Handled = true;

            foreach (Object o in e.SourceModels)
            {
                if (!(o is Page))
                {
                    CannotDrop = true;
                    break;
                }
            }

            e.Effect = CannotDrop ? DragDropEffects.None : DragDropEffects.Copy;
        }

        /// <summary>
        /// Moves the dragged page in the project too, so the device gets the pages in the order
        /// the list shows. A drop below a page goes after it, on the background to the end.
        /// </summary>
        private void lstPages_ModelDropped(object sender, BrightIdeasSoftware.ModelDropEventArgs e)
        {
            e.Handled = true;
            if (project == null || e.SourceModels.Count == 0)
                return;

            // int.MaxValue stands for a drop on the background. Above or on an item means insert
            // at that item's index, and below means the next index. For example, a drop below item
            // 1 gives index 2.
            int destIndex = int.MaxValue;
            if (e.DropTargetLocation == DropTargetLocation.AboveItem || e.DropTargetLocation == DropTargetLocation.Item)
                destIndex = e.DropTargetIndex;
            else if (e.DropTargetLocation == DropTargetLocation.BelowItem)
                destIndex = e.DropTargetIndex + 1;

            // Only the first dragged page is moved.
            Page page = e.SourceModels[0] as Page;
            project.MoveScreen(page, destIndex);
            lstPages.SetObjects(project.Pages);
            lstPages.SelectedObject = page;
            DrawMimic();
        }

        private void lstPages_SelectedIndexChanged(object sender, EventArgs e)
        {
            DrawMimic();
        }

        /// <summary>
        /// Deletes the selected page and selects the one now in its place, or the new last page.
        /// </summary>
        private void delMenuItem_Click(object sender, EventArgs e)
        {
            Page page = lstPages.SelectedObject as Page;
            if (project != null && page != null)
            {
                // For example, deleting index 3 of four pages leaves three, and Math.Min(3, 2)
                // selects index 2, the new last page. Deleting index 1 of four selects the page
                // that moved into index 1.
                int i = lstPages.SelectedIndex;
                project.RemoveScreen(page);
                lstPages.SetObjects(project.Pages);
                if (project.Pages.Count > 0)
                    lstPages.SelectedObject = project.Pages[Math.Min(i, project.Pages.Count - 1)];
                DrawMimic();
            }
        }

        /// <summary>
        /// Channel events raised by the project: a channel added gets its live data handler, and
        /// every change shows in the channel list, the alarm list and the mimic.
        /// </summary>
        private void project_ChannelModified(object sender, Project.ChannelModifiedEventArgs e)
        {
            switch (e.EventType)
            {
                case Project.ChannelModifiedEventType.Added:
                    e.Def.DataChanged += new EventHandler(def_DataChanged);
                    lstChannels.SetObjects(project.Channels);
                    break;
                case Project.ChannelModifiedEventType.Removed:
                    // Removing the channel from the pending queue under the same lock as
                    // def_DataChanged stops a queued update for a channel that no longer exists.
                    lock (thisLock)
                    {
                        newMessages.Remove(e.Def);
                    }
                    lstChannels.SetObjects(project.Channels);
                    break;
                case Project.ChannelModifiedEventType.Modified:
                    lstChannels.RefreshObject(e.Def);
                    break;
            }
            // Every template row is redrawn on any channel change, whatever the event type.
            if (lstTemplates.Objects != null)
            {
                foreach (object rowObject in lstTemplates.Objects)
                {
                    lstTemplates.RefreshObject(rowObject);
                }
            }
            DrawMimic();
        }

        /// <summary>
        /// Raised by a channel when new live data arrives, possibly on the serial thread; the
        /// channel is only queued here, and timer2 shows it.
        /// </summary>
        private void def_DataChanged(object sender, EventArgs e)
        {
            ChannelDefinition def = sender as ChannelDefinition;
            // The lock guards newMessages against the consumer. The Contains check keeps each
            // channel queued at most once between drains, however often its data changes.
            lock (thisLock)
            {
                if (def != null && !newMessages.Contains(def))
                    newMessages.Add(def);
            }
        }

        /// <summary>
        /// Project.Changed is raised when a project's Dirty flag flips; the title shows the "*"
        /// for the open project.
        /// </summary>
        private void Project_Changed(object sender, EventArgs e)
        {
            if (project != null && sender == project)
                this.Text = string.Format("{0} {1}", Path.GetFileName(project.PathName), (project.Dirty ? "*" : ""));
        }

    }
}
