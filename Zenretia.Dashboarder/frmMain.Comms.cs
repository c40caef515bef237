using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Zenretia.Config;
using SerialComms;

namespace Zenretia.Dashboarder
{
    public partial class frmMain : Form
    {
        #region Comms events

        /// <summary>
        /// CommsManager raises this on its own threads; the line is posted to the UI thread for
        /// the Debug tab.
        /// </summary>
        private void CommsDebug(object sender, DebugEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<DebugEventArgs>(CommsDebug), new object[] { sender, e });
                return;
            }
            Debug(e.Data);
        }

        /// <summary>
        /// Raised when the link comes up and on every link-loss timeout. The dash is asked its
        /// version and its stored configuration once per link-up; initialReadQuery is cleared on
        /// loss so the next link-up asks again.
        /// </summary>
        private void LinkState(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<EventArgs>(LinkState), new object[] { sender, e });
                return;
            }
            if (CommsManager.IsOpen)
            {
                DisplayLink.BackColor = Color.LimeGreen;
                if (!initialReadQuery)
                {
                    initialReadQuery = true;
                    Debug("Link up");
                    CommsManager.AddMessage(new VersionMessage());
                    CommsManager.AddMessage(new FlashQueryMessage());
                }
            }
            else
            {
                DisplayLink.BackColor = Color.Red;
                if (initialReadQuery)
                    Debug("Link lost");
                initialReadQuery = false;
                lblDashVersion.Text = "Dash: v-.-.-";
                ShowStatusBits(0);
            }
        }

        /// <summary>
        /// Replies arrive on CommsManager's receive thread and are handled on the UI thread.
        /// Status values for the channels are taken by the project's channel list itself
        /// (ChannelDefinitionCollection.Start); here only the form's own state is kept.
        /// </summary>
        private void Received(object sender, SerialMessageEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<SerialMessageEventArgs>(Received), new object[] { sender, e });
                return;
            }
            switch (e.Message.MsgType)
            {
                case SerialEncDec.TEcuMessageType.Status:
                    ShowStatusBits((e.Message as StatusMessage).status);
                    break;
                case SerialEncDec.TEcuMessageType.Version:
                    VersionMessage version = e.Message as VersionMessage;
                    // One byte each: major, minor, release.
                    DashVersion = (version.Major << 16) | (version.Minor << 8) | version.Release;
                    string dashVersion = string.Format("{0}.{1}.{2}", version.Major, version.Minor, version.Release);
                    lblDashVersion.Text = "Dash: v" + dashVersion;
                    Debug("Dash version " + dashVersion);
                    // Asked once per run: the dash software is meant to match this program's.
                    if (!PCVersionAsked && !dashVersion.Equals(PCVersion))
                    {
                        PCVersionAsked = true;
                        if (MessageBox.Show(string.Format("The dashboard runs software v{0}, this program is v{1}.\r\nUpdate the dashboard software now?", dashVersion, PCVersion), "Dashboard Software", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            toolStripMenuItem1_Click(null, null);
                    }
                    break;
                case SerialEncDec.TEcuMessageType.FlashQuery:
                    FlashQueryMessage query = e.Message as FlashQueryMessage;
                    DashCRC = query.ConfigCRC;
                    Debug(string.Format("Dash config length {0} CRC {1:X4}", query.ConfigLength, query.ConfigCRC));
                    break;
                case SerialEncDec.TEcuMessageType.WriteConfig:
                case SerialEncDec.TEcuMessageType.WriteSplash:
                    // One step of the send progress per chunk the dash has taken.
                    frmProgress.Bump();
                    break;
                case SerialEncDec.TEcuMessageType.ReadConfig:
                    ReceiveConfigChunk(e.Message as ReadConfigMessage);
                    break;
                case SerialEncDec.TEcuMessageType.Debug:
                    Debug((e.Message as DebugMessage).debug);
                    break;
            }
        }

        /// <summary>
        /// Bit 0 of the status word lights the first lamp after DisplayLink, bit 1 the next, in
        /// the strip's order.
        /// </summary>
        private void ShowStatusBits(ushort status)
        {
            ToolStripStatusLabel[] lamps = { CANRx1, CANTx1, CANRx2, CANTx2, AuxOut1, AuxOut2, Logging };
            for (int i = 0; i < lamps.Length; i++)
            {
                lamps[i].BackColor = ((status & (1 << i)) != 0) ? Color.LimeGreen : SystemColors.Control;
            }
        }

        #endregion

        #region Receive configuration from dash

        /// <summary>
        /// The first reply at location 0 carries the 2-byte length of the image; later replies
        /// are taken only at the location read up to, so the repeated length requests and resends
        /// cannot be stored twice. Each reply asks for the next chunk until length + 2 bytes are
        /// in memConfigRead.
        /// </summary>
        private void ReceiveConfigChunk(ReadConfigMessage msg)
        {
            if (memConfigRead == null)
                return; // no read under way
            if (!decodingConfig)
            {
                if (msg.StartLocation != 0 || msg.Length != 2)
                    return;
                // The other length requests are no longer needed.
                CommsManager.ClearPendingTransmits();
                expectedConfigRead = msg.Data[0] | (msg.Data[1] << 8);
                totalConfigRead = 0;
                decodingConfig = true;
                Debug(string.Format("Receive config of {0} bytes", expectedConfigRead));
            }
            else if (msg.StartLocation != totalConfigRead || msg.Length == 0)
            {
                return;
            }
            binConfigRead.Write(msg.Data);
            totalConfigRead += msg.Length;

            if (totalConfigRead < expectedConfigRead + 2)
            {
                ReadConfigMessage readConfig = new ReadConfigMessage();
                readConfig.StartLocation = totalConfigRead;
                readConfig.Length = Math.Min(SerialEncDec.CONFIG_XFER_SIZE, expectedConfigRead + 2 - totalConfigRead);
                CommsManager.AddMessage(readConfig);
                return;
            }

            binConfigRead.Flush();
            MemoryStream image = memConfigRead;
            memConfigRead = null;
            decodingConfig = false;

            // The project follows the length word.
            image.Position = 2;
            Project received = Project.FromBinary(image);
            if (received == null)
            {
                // The project reads back its own image, so the open one stays current.
                Project.CurrentProject = project;
                MessageBox.Show("The configuration received from the dashboard could not be decoded.", "Receive Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (CheckCloseCancel())
            {
                Project.CurrentProject = project;
                return;
            }
            CloseProject();
            project = received;
            ShowProject();
        }

        #endregion
    }
}
