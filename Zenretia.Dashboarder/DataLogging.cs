// The dash's data log, as GetLogInfo, GetLog and ResetLog reach it:
//
// The log is one run of fixed-size records from sector 0, address 0. A sector holds 64 KB, so a
// record's place is (sector, address) = (offset >> 16, offset & 0xFFFF). GetLogInfo gives the
// place of the next free byte, which is how far the log reaches; GetLog gives the 64 bytes from
// the place it names; ResetLog empties the log and starts a new session.
//
// One record is one sample, 145 bytes, little-endian, one field for each field of a .gdv data
// line (DataString.cs: epoch,timestamp ms,Valid bits,Logged bits,gear, then 32 values):
//
//   offset  size  field
//        0     4  epoch: UInt32, start of the logging session, seconds since 1970-01-01 UTC
//        4     4  timestamp: UInt32, milliseconds since the start of the session
//        8     4  valid bits: UInt32, bit n set when value n held a valid reading
//       12     4  logged bits: UInt32, bit n set when value n is logged; bit 31 marks the first
//                 record of a segment
//       16     1  gear: one ASCII character, '-' unknown, 'R' reverse, 'N' neutral, '1'..'9'
//       17   128  values: 32 Single, in LansaTo's eChannelDashViewType order (EngineSpeed ..
//                 ADC6 as eChannelType 0..27, then Aux1, Aux2, AlarmPresent, AlarmAcked)
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

using OrderedPropertyGrid;
using SerialComms;
using Zenretia.Config;

namespace Zenretia.Dashboarder
{
    /// <summary>
    /// The "Data Logging" tab: the project's logging parameters and logged channels, which go to
    /// the dash with the configuration, and the dash's log: its extent, download to a .gdv file
    /// that LansaTo opens, and reset.
    /// </summary>
    public partial class DataLogging : UserControl
    {
        /// <summary>
        /// Size of one record in the dash's log (layout at the top of this file).
        /// </summary>
        public const int RECORD_SIZE = 145;

        protected Project project;
        protected Progress frmProgress;

        /// <summary>
        /// Offset of the log's end, as the last GetLogInfo reply gave it; -1 before any reply.
        /// </summary>
        protected int logEnd = -1;
        protected string loggerVersion = "";

        /// <summary>
        /// While a download runs: the end it reads to (-1 until the GetLogInfo reply that starts it
        /// arrives), the offset asked for next, and the bytes read so far.
        /// </summary>
        protected bool downloading;
        protected int downloadEnd;
        protected int downloadNext;
        protected MemoryStream downloaded;

        public DataLogging()
        {
            InitializeComponent();
            // Static events, as in Stats: every project loaded and every serial message reach
            // this panel.
            Project.Loaded += new EventHandler<EventArgs>(Project_Loaded);
            SerialEncDec.Message += new EventHandler<SerialMessageEventArgs>(SerialEncDec_Message);
            lstLogged.DisplayMember = "Name";
        }

        void Project_Loaded(object sender, EventArgs e)
        {
            this.project = sender as Project;
            RefreshChannels(null);
        }

        /// <summary>
        /// Called each time the tab is selected (frmMain.tabMain_SelectedIndexChanged): lists the
        /// project's channels again, as channels may have been added or removed since.
        /// </summary>
        public void RefreshChannels(object sender)
        {
            lstLogged.ItemCheck -= lstLogged_ItemCheck;
            lstLogged.Items.Clear();
            if (project != null)
            {
                foreach (ChannelDefinition def in project.Channels)
                {
                    lstLogged.Items.Add(def, def.Logged);
                }
                props.SelectedObject = project.Logging;
            }
            lstLogged.ItemCheck += lstLogged_ItemCheck;
        }

        private void lstLogged_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            ChannelDefinition def = lstLogged.Items[e.Index] as ChannelDefinition;
            def.Logged = (e.NewValue == CheckState.Checked);
            project.Dirty = true;
        }

        /// <summary>
        /// Only the parameters that apply are shown (LoggingParameters.PropertyShown).
        /// </summary>
        bool gridRefreshing;

        private void props_SelectedObjectsChanged(object sender, EventArgs e)
        {
            if (gridRefreshing || project == null)
                return;
            foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(project.Logging))
            {
                // A property without its own [Browsable] shares BrowsableAttribute.Default with
                // every other such property of every type; only the others are changed.
                if (!ReferenceEquals(descriptor.Attributes[typeof(BrowsableAttribute)], BrowsableAttribute.Default))
                    descriptor.SetBrowseableAttribute(project.Logging.PropertyShown(descriptor));
            }
            gridRefreshing = true;
            props.Refresh();
            gridRefreshing = false;
        }

        private void props_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Changing the extra condition's joiner shows or hides the rows that depend on it.
            props_SelectedObjectsChanged(s, e);
        }

        #region Dash messages

        /// <summary>
        /// Replies arrive on CommsManager's receive thread and are handled on the UI thread.
        /// </summary>
        void SerialEncDec_Message(object sender, SerialMessageEventArgs e)
        {
            if (e.Message.MsgType != SerialEncDec.TEcuMessageType.GetLogInfo && e.Message.MsgType != SerialEncDec.TEcuMessageType.GetLog)
                return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<SerialMessageEventArgs>(SerialEncDec_Message), new object[] { sender, e });
                return;
            }
            if (e.Message.MsgType == SerialEncDec.TEcuMessageType.GetLogInfo)
                HandleGetLogInfo(e.Message as GetLogInfoMessage);
            else
                HandleGetLog(e.Message as GetLogMessage);
        }

        private void HandleGetLogInfo(GetLogInfoMessage msg)
        {
            logEnd = (msg.Sector << 16) | msg.Address;
            loggerVersion = string.Format("{0}.{1}.{2}", msg.MajorVersion, msg.MinorVersion, msg.ReleaseVersion);
            lblLogEnd.Text = string.Format("Sector {0}, address {1} ({2} samples)", msg.Sector, msg.Address, logEnd / RECORD_SIZE);
            lblLoggerVersion.Text = loggerVersion;

            if (downloading && downloadEnd < 0)
            {
                downloadEnd = logEnd;
                frmProgress.Bump(0, Math.Max(1, (downloadEnd + SerialEncDec.CONFIG_XFER_SIZE - 1) / SerialEncDec.CONFIG_XFER_SIZE));
                RequestNextChunk();
            }
        }

        /// <summary>
        /// GetLog replies are not answers to CommsManager (CommsMgr.cs), so the request is cleared
        /// here. Repeats of a chunk already read are ignored.
        /// </summary>
        private void HandleGetLog(GetLogMessage msg)
        {
            if (!downloading || ((msg.Sector << 16) | msg.Address) != downloadNext)
                return;
            CommsManager.ClearPendingTransmits();
            downloaded.Write(msg.Data, 0, Math.Min(msg.Data.Length, downloadEnd - downloadNext));
            downloadNext += SerialEncDec.CONFIG_XFER_SIZE;
            frmProgress.Bump(1, -1);
            RequestNextChunk();
        }

        private void RequestNextChunk()
        {
            if (downloadNext >= downloadEnd)
            {
                downloading = false;
                frmProgress.Close();
                return;
            }
            CommsManager.AddMessage(new GetLogMessage() { Sector = (ushort)(downloadNext >> 16), Address = (ushort)(downloadNext & 0xFFFF) });
        }

        #endregion Dash messages

        #region Buttons

        private void btnGetLogInfo_Click(object sender, EventArgs e)
        {
            CommsManager.AddMessage(new GetLogInfoMessage());
        }

        private void btnResetLog_Click(object sender, EventArgs e)
        {
            CommsManager.AddMessage(new ResetLogMessage());
            CommsManager.AddMessage(new GetLogInfoMessage());
        }

        private void btnDownloadLog_Click(object sender, EventArgs e)
        {
            SaveFileDialog sd = new SaveFileDialog();
            sd.Title = "Save the log as";
            sd.Filter = "Data log files (*.gdv)|*.gdv|All files (*.*)|*.*";
            sd.DefaultExt = "gdv";
            if (sd.ShowDialog() == DialogResult.OK)
            {
                if (!DownloadLog(sd.FileName))
                    MessageBox.Show("The log was not downloaded.");
            }
        }

        /// <summary>
        /// Reads the dash's whole log, behind the progress dialog, and saves it as fileName. False
        /// when the download was cancelled or the file could not be written.
        /// </summary>
        public bool DownloadLog(string fileName)
        {
            downloaded = new MemoryStream();
            downloadEnd = -1;
            downloadNext = 0;
            downloading = true;
            CommsManager.AddMessage(new GetLogInfoMessage());

            frmProgress = new Progress();
            frmProgress.StartProgress("Receive Log From Dashboard", 0, 1, false);

            if (downloading)
            {
                // Cancelled: replies still on their way are ignored.
                downloading = false;
                CommsManager.ClearPendingTransmits();
                return false;
            }
            try
            {
                File.WriteAllText(fileName, LogFileText(downloaded.ToArray()));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion Buttons

        #region Log file

        /// <summary>
        /// The .gdv text that LansaTo's GraphData reads: the sections, the project's XML, the names
        /// of the 32 values, then one data line for each whole record.
        /// </summary>
        protected string LogFileText(byte[] log)
        {
            StringBuilder sb = new StringBuilder();
            DateTime start = DateTime.Now;
            if (log.Length >= RECORD_SIZE)
                start = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(BitConverter.ToUInt32(log, 0)).ToLocalTime();

            sb.AppendLine("___DATE___:");
            sb.AppendLine(start.ToShortDateString());
            sb.AppendLine("___TIME___:");
            sb.AppendLine(start.ToLongTimeString());
            sb.AppendLine("___CAR___:");
            sb.AppendLine(txtCar.Text);
            sb.AppendLine("___EVENT___:");
            sb.AppendLine(txtEvent.Text);
            sb.AppendLine("___NOTES___:");
            sb.AppendLine(txtNotes.Text);
            sb.AppendLine("___VERSIONS___:");
            sb.AppendLine(string.Format("PC {0}, logger {1}", Utilities.Utilities.FindVersion(), loggerVersion));
            sb.AppendLine("___CONFIG___:");
            if (project != null)
                sb.AppendLine(project.ToString());

            // GraphData takes the names from the fifth column on.
            sb.AppendLine("___HEADER___:");
            sb.Append("Epoch,Timestamp,Valid,Logged");
            for (int i = 0; i < 32; i++)
            {
                sb.AppendFormat(",\"{0}\"", ValueName(i));
            }
            sb.AppendLine();

            for (int offset = 0; offset + RECORD_SIZE <= log.Length; offset += RECORD_SIZE)
            {
                sb.AppendFormat("{0},{1},{2},{3},{4},", BitConverter.ToUInt32(log, offset), BitConverter.ToUInt32(log, offset + 4),
                    BitConverter.ToUInt32(log, offset + 8), BitConverter.ToUInt32(log, offset + 12), (char)log[offset + 16]);
                for (int i = 0; i < 32; i++)
                {
                    sb.Append(BitConverter.ToSingle(log, offset + 17 + 4 * i).ToString("0.######", CultureInfo.InvariantCulture));
                    sb.Append(i < 31 ? "," : "");
                }
                sb.AppendLine();
            }
            return sb.ToString();
        }

        /// <summary>
        /// Name of value i of a record: the project's channel of that type, else the type's name.
        /// </summary>
        private string ValueName(int i)
        {
            eChannelType type = (i < (int)eChannelType.Max) ? (eChannelType)i : (eChannelType)(i + 1);
            if (project != null)
            {
                foreach (ChannelDefinition def in project.Channels)
                {
                    if (def.ChannelType == type)
                        return def.Name;
                }
            }
            return type.ToString();
        }

        #endregion Log file
    }
}
