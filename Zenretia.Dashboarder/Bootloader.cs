// The byte exchange with the dash's bootloader, in CommsManager's byte mode:
//
//  1. The PC sends the framed BootloaderMessage. The dash sends no reply frame: it starts its
//     bootloader, which takes single bytes from then on.
//  2. The PC sends the firmware's length, 4 bytes, least significant first, then the firmware's
//     bytes, one at a time. The dash acknowledges each byte by sending the same byte back; the PC
//     sends the next byte only once the last one is acknowledged.
//  3. Having acknowledged the last byte, the dash keeps the firmware and starts again, answering
//     framed messages as before.
//
// A byte not acknowledged within ACK_TIMEOUT ms, or answered with another byte, ends the update.
// A dash whose memory cannot hold the length it is sent does not acknowledge the last length
// byte and goes back to framed messages. Either way the PC leaves byte mode.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using SerialComms;

namespace Zenretia.Dashboarder
{
    /// <summary>
    /// Tools -> Update Dashboard Software: sends a firmware file to the dash's bootloader.
    /// </summary>
    public class Bootloader
    {
        const int ACK_TIMEOUT = 1000;

        /// <summary>
        /// Time given to a reply already on its way when byte mode starts, so that its bytes are
        /// not taken for acknowledgements.
        /// </summary>
        const int SETTLE_TIME = 300;

        protected Progress frmProgress;
        protected BlockingCollection<byte> received;
        protected volatile bool cancelled;

        public Bootloader()
        {
        }

        /// <summary>
        /// Starts the update of a dashboard that reported dashVersion (major, minor and release in
        /// bits 16, 8 and 0): asks for the firmware file and whether to go on, then sends it.
        /// </summary>
        public void Begin(int dashVersion)
        {
            OpenFileDialog od = new OpenFileDialog();
            od.Title = "Choose the dashboard software";
            od.Filter = "Dashboard software (*.bin)|*.bin|All files (*.*)|*.*";
            if (od.ShowDialog() != DialogResult.OK)
                return;

            string current = (dashVersion == 0) ? "unknown" : string.Format("{0}.{1}.{2}", (dashVersion >> 16) & 0xFF, (dashVersion >> 8) & 0xFF, dashVersion & 0xFF);
            if (MessageBox.Show(string.Format("The dashboard runs version {0}.\r\nReplace its software with {1}?", current, Path.GetFileName(od.FileName)),
                "Update Dashboard Software", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            MessageBox.Show(Update(od.FileName), "Update Dashboard Software");
        }

        /// <summary>
        /// Sends the file to the dash behind the progress dialog and returns the message that
        /// tells how it ended.
        /// </summary>
        public string Update(string fileName)
        {
            byte[] firmware;
            try
            {
                firmware = File.ReadAllBytes(fileName);
            }
            catch (Exception ex)
            {
                return "Could not read the file: " + ex.Message;
            }

            string result = null;
            cancelled = false;
            frmProgress = new Progress();
            // The transfer starts once the dialog shows, so that it can always close it.
            Thread worker = new Thread(delegate() { result = Transfer(firmware); frmProgress.Stop(); });
            frmProgress.Shown += delegate { worker.Start(); };
            frmProgress.StartProgress("Update Dashboard Software", 0, firmware.Length + 4, false);
            // Cancel closes the dialog before the transfer ends.
            cancelled = true;
            worker.Join();
            return result;
        }

        private void CommsManager_ReceivedByte(object sender, SerialByteEventArgs e)
        {
            received.Add(e.Data);
        }

        /// <summary>
        /// The exchange at the top of this file. Runs on its own thread.
        /// </summary>
        protected string Transfer(byte[] firmware)
        {
            CommsManager.SetByteMode(true);
            CommsManager.ClearPendingTransmits();
            Thread.Sleep(SETTLE_TIME);
            received = new BlockingCollection<byte>();
            CommsManager.ReceivedByte += CommsManager_ReceivedByte;
            try
            {
                byte[] length = BitConverter.GetBytes((uint)firmware.Length);
                CommsManager.AddMessage(new BootloaderMessage());
                for (int i = 0; i < firmware.Length + 4; i++)
                {
                    if (cancelled)
                        return "The update was cancelled; the dashboard software may be incomplete.";
                    byte b = (i < 4) ? length[i] : firmware[i - 4];
                    byte ack;
                    CommsManager.SendByte(b);
                    if (!received.TryTake(out ack, ACK_TIMEOUT) || ack != b)
                        return string.Format("The dashboard did not acknowledge byte {0} of {1}; the update was stopped.", i + 1, firmware.Length + 4);
                    frmProgress.Bump(1, -1);
                }
                return "The dashboard software was updated.";
            }
            finally
            {
                CommsManager.ReceivedByte -= CommsManager_ReceivedByte;
                // The BootloaderMessage has no reply; it must not be sent again once polling resumes.
                CommsManager.ClearPendingTransmits();
                CommsManager.SetByteMode(false);
            }
        }
    }
}
