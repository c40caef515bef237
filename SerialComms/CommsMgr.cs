/*
 * Runs one shared serial link as static state. Open or the Port setter opens the port at 115200
 * baud, 8 data bits, no parity and one stop bit; received bytes go to SerialEncDec, and each
 * decoded reply raises Received. Messages go out one at a time: AddMessage sends when nothing is
 * outstanding and queues otherwise, and each decoded message other than GetLog releases the next.
 * timSend resends the outstanding message or sends an idle poll, and timLink reports the link down
 * after 6 s without a reply. SetByteMode halts both timers while raw bytes pass through SendByte
 * and ReceivedByte.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.IO.Ports;

namespace SerialComms
{
    /// <summary>
    /// Carries one raw received byte to ReceivedByte handlers, before the decoder sees it.
    /// </summary>
    public class SerialByteEventArgs : EventArgs
    {
        public byte Data;

        public SerialByteEventArgs(byte b)
        {
            Data = b;
        }
    }

    /// <summary>
    /// Carries one diagnostic text line to Debug handlers.
    /// </summary>
    public class DebugEventArgs : EventArgs
    {
        public string Data;

        public DebugEventArgs(string b)
        {
            Data = b;
        }
    }

    public class CommsManager
    {
        #region Protected Members

        /// <summary>
        /// The message sent but not yet answered; while set, AddMessage queues instead of sending.
        /// Checked, set and cleared under the QueuedMessages lock.
        /// </summary>
        protected static SerialMessage OutstandingMessage;

        /// <summary>
        /// Messages waiting behind OutstandingMessage, sent first in, first out; the list also
        /// serves as the lock for the send state.
        /// </summary>
        protected static List<SerialMessage> QueuedMessages = new List<SerialMessage>();

        /// <summary>
        /// One decoder shared by every port opened; TimLinkElapsed resets it when the link times
        /// out.
        /// </summary>
        protected static SerialEncDec encDec = new SerialEncDec();

        /// <summary>
        /// Every 200 ms it resends the outstanding message, gives up on it after repeated tries, or
        /// sends a poll when nothing is outstanding.
        /// </summary>
        protected static System.Timers.Timer timSend = new System.Timers.Timer(200);

        /// <summary>
        /// Restarted by every counted reply; if 6000 ms pass without one, TimLinkElapsed reports
        /// the link down.
        /// </summary>
        protected static System.Timers.Timer timLink = new System.Timers.Timer(6000);

        /// <summary>
        /// Mono never raises SerialPort.DataReceived; there this timer polls BytesToRead every
        /// 10 ms and feeds what waits through commsPort_DataReceived.
        /// </summary>
        protected static System.Timers.Timer timRead = new System.Timers.Timer(10);

        protected static readonly bool pollReceive = Type.GetType("Mono.Runtime") != null;

        /// <summary>
        /// Transmissions of the outstanding message so far; it is 1 after the first send.
        /// </summary>
        protected static int sendAttempts = 0;

        protected static SerialPort commsPort;

        /// <summary>
        /// Link state as reported to LinkState: a decoded reply sets it true, not opening the port.
        /// </summary>
        protected static bool isOpen = false;

        /// <summary>
        /// While true no timer restarts itself, so no polls, retries or link timeouts occur.
        /// </summary>
        protected static bool InByteMode = false;

        #endregion Protected Members

        #region Public Static Members

        public static bool IsOpen
        {
            get { return isOpen; }
        }

        /// <summary>
        /// The setter opens only a different port name; setting the current name does nothing, even
        /// when that port is closed. Getting returns null before any port exists, after Close, or
        /// after a failed Open.
        /// </summary>
        public static string Port
        {
            get
            {
                if (commsPort != null)
                {
                    return commsPort.PortName;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                OnDebug("set port to " + value);
                if (commsPort == null || !commsPort.PortName.Equals(value))
                {
                    OnDebug("open it");
                    Open(value);
                }
            }
        }

        #endregion Public Static Members

        #region Protected helpers

        private static void OnDebug(string s)
        {
            if (Debug != null)
                Debug(null, new DebugEventArgs(s));
        }

        #endregion Protected helpers

        #region  Events

        /// <summary>
        /// Raised with null sender and null args on each change to open and on every down report;
        /// handlers read IsOpen.
        /// </summary>
        public static EventHandler<EventArgs> LinkState;

        public static EventHandler<SerialMessageEventArgs> Received;
        public static EventHandler<SerialByteEventArgs> ReceivedByte;

        public static EventHandler<DebugEventArgs> Debug;

        /// <summary>
        /// Reports a change to open only once but every down report, so a silent link raises
        /// LinkState again each time the link timer expires. The link timer is restarted here only
        /// when a LinkState handler is set.
        /// </summary>
        private static void OnOpen(bool b)
        {
            if (b != isOpen || !b)
            {
                OnDebug("OnOpen " + b);
                isOpen = b;
                if (LinkState != null)
                {
                    timLink.Stop();
                    LinkState(null, null);
                    if (!InByteMode)
                        timLink.Start();
                }
            }
        }

        /// <summary>
        /// Clears the queue but keeps OutstandingMessage, so timSend keeps retrying it. Outside
        /// byte mode the decoder is reset, the link reported down and the timer restarted, so a
        /// silent line is reported down every 6 s.
        /// </summary>
        private static void TimLinkElapsed(object sender, ElapsedEventArgs e)
        {
            OnDebug("Link timer elapsed");
            timLink.Stop();
            lock (QueuedMessages)
            {
                QueuedMessages.Clear();
            }

            if (!InByteMode)
            {
                OnDebug("Reset");
                encDec.Reset();
                OnOpen(false);
                timLink.Start();
            }
        }

        #endregion  Events

        #region  Protected Events
        /// <summary>
        /// Chooses the next poll when AlternateMessages is set; it flips after every poll either
        /// way.
        /// </summary>
        protected static bool statusOrCan;

        /// <summary>
        /// Retry trace: the first send sets sendAttempts to 1, and ticks raise it to 2 through 6
        /// with a resend each. The next tick sees 6 &gt; 5, drops the message and sends the queue
        /// head, if any. That is six transmissions, with the drop about 1200 ms after the first
        /// send, since Send restarts the 200 ms timer after each write.
        /// </summary>
        static void TimSendElapsed(object sender, ElapsedEventArgs e)
        {
            timSend.Stop();

            if (OutstandingMessage == null)
            {
                SerialMessage msg;

                if (AlternateMessages)
                {

                    if (statusOrCan)
                    {
                        msg = new StatusMessage();
                    }
                    else
                    {
                        msg = new CanSpyMessage();
                    }
                }
                else
                {
                    msg = new StatusMessage();
                }
                AddMessage(msg);
                statusOrCan = !statusOrCan;
            }
            else if (sendAttempts > 5)
            {
                // When the queue is empty after giving up, the next tick finds nothing outstanding
                // and sends a poll.
                lock (QueuedMessages)
                {
                    OutstandingMessage = null;
                    if (QueuedMessages.Count > 0)
                    {
                        sendAttempts = 1;
                        Send(QueuedMessages[0]);
                        QueuedMessages.RemoveAt(0);
                    }
                }
            }
            else
            {
                sendAttempts++;
                Send(OutstandingMessage);
            }
            // Byte mode may have begun while this tick ran.
            if (!InByteMode)
                timSend.Start();
        }

        /// <summary>
        /// Runs on the serial port's event thread, or from TimReadElapsed under Mono. Reads what is
        /// buffered now and passes each byte to ReceivedByte first, then to the decoder.
        /// </summary>
        static void commsPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            int c = commsPort.BytesToRead;
            byte[] read = new byte[c];
            // Read may return fewer bytes than requested; only that many are used.
            c = commsPort.Read(read, 0, c);
            for (int i = 0; i < c; i++)
            {
                if (ReceivedByte != null)
                {
                    ReceivedByte(null, new SerialByteEventArgs(read[i]));
                }
                encDec.AddChar(read[i]);
            }
        }

        /// <summary>
        /// Stopped while it reads, so a slow Received handler cannot overlap the next poll; a port
        /// closed meanwhile ends the polling.
        /// </summary>
        static void TimReadElapsed(object sender, ElapsedEventArgs e)
        {
            timRead.Stop();
            try
            {
                if (commsPort == null || !commsPort.IsOpen)
                    return;
                if (commsPort.BytesToRead > 0)
                    commsPort_DataReceived(commsPort, null);
                timRead.Start();
            }
            catch (Exception ex)
            {
                OnDebug(ex.Message);
            }
        }

        /// <summary>
        /// Any decoded message except GetLog counts as the reply to the outstanding message,
        /// whatever its type. It restarts the link timer, reports the link open and frees the send
        /// slot for the queue head. Received is raised only for these messages, after the state
        /// update and outside the lock.
        /// </summary>
        static void encDec_Message(object sender, SerialMessageEventArgs e)
        {
            if (e.Message.MsgType != SerialEncDec.TEcuMessageType.GetLog)
            {
                timSend.Stop();
                timLink.Stop();
                if (!InByteMode)
                    timLink.Start();
                OnOpen(true);
                lock (QueuedMessages)
                {
                    OutstandingMessage = null;
                    if (QueuedMessages.Count > 0)
                    {
                        sendAttempts = 1;
                        Send(QueuedMessages[0]);
                        QueuedMessages.RemoveAt(0);
                    }
                    else if (!InByteMode)
                    {
                        // Only restarted here when idle; Send restarts it itself after writing.
                        // In byte mode a reply still on its way must not resume the polling.
                        timSend.Start();
                    }
                }
                if (Received != null)
                {
                    Received(null, e);
                }
            }
        }

        #endregion  Protected Events

        #region  Public methods

        /// <summary>
        /// Sends at once when nothing is outstanding, resetting the attempt count; otherwise it
        /// queues. Holding the lock keeps encDec_Message and TimSendElapsed from freeing the slot
        /// between the check and the send.
        /// </summary>
        public static void AddMessage(SerialMessage msg)
        {
            lock (QueuedMessages)
            {
                if (OutstandingMessage == null)
                {
                    sendAttempts = 1;
                    Send(msg);
                }
                else
                {
                    QueuedMessages.Add(msg);
                }
            }
        }

        /// <summary>
        /// When true, idle polls alternate between StatusMessage and CanSpyMessage; when false only
        /// StatusMessage is sent.
        /// </summary>
        public static bool AlternateMessages;

        /// <summary>
        /// Leaves OutstandingMessage and the queue as they are; leaving byte mode restarts both
        /// timers, so a pending message resumes retrying.
        /// </summary>
        public static void SetByteMode(bool b)
        {
            InByteMode = b;
            if (b)
            {
                timSend.Stop();
                timLink.Stop();
            }
            else
            {
                timSend.Start();
                timLink.Start();
            }
        }

        /// <summary>
        /// Writes one byte straight to the port, bypassing the queue and encoder; does nothing when
        /// no port is open.
        /// </summary>
        public static void SendByte(byte b)
        {
            if (commsPort != null)
            {
                if (commsPort.IsOpen)
                {
                    byte[] send = new byte[1];
                    send[0] = b;
                    commsPort.Write(send, 0, 1);
                }
            }
        }

        /// <summary>
        /// Marks msg outstanding before writing, so a reply decoded during the write clears it.
        /// Restarting timSend puts the next retry a full 200 ms after this write. A null msg or
        /// closed port leaves everything unchanged.
        /// </summary>
        static void Send(SerialMessage msg)
        {
            if (commsPort != null)
            {
                if (commsPort.IsOpen && msg != null)
                {
                    timSend.Stop();
                    OutstandingMessage = msg;
                    var msgBuff = encDec.Encode(msg);
                    commsPort.Write(msgBuff, 0, msgBuff.Length);
                    if (!InByteMode)
                    {
                        timSend.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Detaches the receive handler, closes and disposes the port, reports the link down and
        /// stops the timers. Elapsed and decoder subscriptions remain, and Open removes them before
        /// adding them again; Port returns null afterwards.
        /// </summary>
        public static void Close()
        {
            OnDebug("Close()");
            if (commsPort != null)
            {
                OnDebug("commsPort != null");
                // A new delegate for the same static method equals the attached one, so -= removes
                // it.
                commsPort.DataReceived -= new SerialDataReceivedEventHandler(commsPort_DataReceived);
                timRead.Stop();
                if (commsPort.IsOpen)
                {
                    OnDebug("Close it");
                    commsPort.Close();
                }
                OnOpen(false);
                timSend.Stop();
                timLink.Stop();
                if (commsPort != null)
                {
                    commsPort.Dispose();
                    commsPort = null;
                }
                GC.Collect();
            }
        }

        /// <summary>
        /// With no name it reopens the current port name, and it does nothing when there is none.
        /// Any existing port is closed, handlers detached and the send state cleared first, so
        /// reopening the same name also resets everything. On failure commsPort is left null and
        /// the timers stopped; only Debug reports the error.
        /// </summary>
        public static void Open(string name = null)
        {
            if (string.IsNullOrEmpty(name))
                name = Port;
            if (string.IsNullOrEmpty(name))
            {
                OnDebug("trying to open Null name");
                return;
            }

            {
                OnDebug("Try to open " + name);

                // stop and dispose

                timSend.Stop();
                // Each handler is removed before it is added again below; -= of an absent handler
                // does nothing, and without it += would stack copies across reopens.
                timSend.Elapsed -= TimSendElapsed;

                timLink.Stop();
                timLink.Elapsed -= TimLinkElapsed;

                timRead.Stop();
                timRead.Elapsed -= TimReadElapsed;

                SerialEncDec.Message -= encDec_Message;

                if (commsPort != null)
                {
                    OnDebug("commsPort != null");
                    if (commsPort.IsOpen)
                    {
                        OnDebug("Close it");
                        commsPort.Close();
                    }
                    commsPort.DataReceived -= new SerialDataReceivedEventHandler(commsPort_DataReceived);
                    commsPort.Dispose();
                    commsPort = null;
                    GC.Collect();
                }

                // Set directly, so LinkState is not raised here; it turns true with the first
                // reply.
                isOpen = false;

                OutstandingMessage = null;
                lock (QueuedMessages)
                {
                    QueuedMessages.Clear();
                }

                commsPort = new SerialPort(name, 115200, Parity.None, 8, StopBits.One);
                commsPort.ReadBufferSize = 64 * 1024;
                try
                {
                    OnDebug("Attempt open");
                    commsPort.Open();
                    OnDebug("Opened ok");
                    // Handlers are attached only after Open succeeds, so a failed open leaves none
                    // of these subscribed.
                    commsPort.DataReceived += new SerialDataReceivedEventHandler(commsPort_DataReceived);
                    SerialEncDec.Message += encDec_Message;
                    timSend.Elapsed += TimSendElapsed;
                    timSend.Start();

                    timLink.Elapsed += TimLinkElapsed;
                    timLink.Start();

                    // Polling starts only on Mono; elsewhere DataReceived alone drives reception.
                    if (pollReceive)
                    {
                        timRead.Elapsed += TimReadElapsed;
                        timRead.Start();
                    }
                }
                catch (Exception e)
                {
                    OnDebug(e.Message);
                    commsPort.DataReceived -= new SerialDataReceivedEventHandler(commsPort_DataReceived);
                    commsPort.Dispose();
                    commsPort = null;
                    GC.Collect();
                }
            }
        }

        /// <summary>
        /// Dropping OutstandingMessage lets the next AddMessage send at once and the next timSend
        /// tick poll.
        /// </summary>
        public static void ClearPendingTransmits()
        {
            lock (QueuedMessages)
            {
                OutstandingMessage = null;
                QueuedMessages.Clear();
            }
        }

        #endregion  Public methods
    }
}
