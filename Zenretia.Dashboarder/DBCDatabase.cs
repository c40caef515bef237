/*
 * Reads a CAN database file through Kvadblib and flattens it into two lists: one DBCMessage per
 * message and one DBCSignal per signal. Each signal keeps a reference to the message it came from.
 * The DBCDatabase constructor opens a library handle and reads the file. If reading fails it
 * throws an IOException; otherwise it walks the messages and their signals in library order. Any
 * status other than OK is printed to the console. DBCMessage.Key builds a label from the id and
 * name, in hex or decimal depending on a user setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Kvaser.Kvadblib;

namespace Zenretia.Dashboarder
{
    public class DBCDatabase
    {
        /// <summary>
        /// Handle shared by the constructor and the finalizer, which is the only place it is
        /// closed.
        /// </summary>
        private Kvadblib.Hnd dh;
        /// <summary>
        /// Both lists are filled once, during construction; signals is flat, and the owning message
        /// of a signal is reached through DBCSignal.Message.
        /// </summary>
        protected List<DBCMessage> messages;
        protected List<DBCSignal> signals;

        public List<DBCMessage> Messages { get { return messages; } }
        public List<DBCSignal> Signals { get { return signals; } }
        

        public DBCDatabase(String path)
        {
            messages = new List<DBCMessage>();
            signals = new List<DBCSignal>();

            // Status errors are written to the console; a file that can't be read or parsed also
            // throws, so the caller can say so.
            dh = new Kvadblib.Hnd();
            // Open a DBC database for use.
            DisplayError(Kvadblib.Open(ref dh), "Open");
            // Read database from file.
            Kvadblib.Status stat = Kvadblib.ReadFile(dh, path);
            DisplayError(stat, "ReadFile");
            // Any status other than Status_OK ends construction here, so dumpDatabase only runs on
            // a database that was read without error.
            if (stat != Kvadblib.Status.Status_OK)
                throw new System.IO.IOException(String.Format("ReadFile failed: {0}", stat));
            // Collect the messages and signals of the read database.
            dumpDatabase(dh);
        }

        ~DBCDatabase()
        {
            Kvadblib.Close(dh);
        }

        /**
         * Collect all messages, with their signals, in 'dh'.
         */
        protected void dumpDatabase(Kvadblib.Hnd dh)
        {
            string name;
            // The name and flags are only printed to the console; neither is stored.
            Kvadblib.DATABASE flags = default(Kvadblib.DATABASE);
            DisplayError(Kvadblib.GetDatabaseName(dh, out name), "GetDatabaseName");
            Console.WriteLine("Database name: {0}", name);
            DisplayError(Kvadblib.GetFlags(dh, ref flags), "GetFlags");
            Console.WriteLine("Flags: {0}", flags);
            DBCMessage dbm;
            // Loop over all messages
            Kvadblib.MessageHnd mh;
            Kvadblib.Status stat = Kvadblib.GetFirstMsg(dh, out mh);
            // Stops at the first status other than OK from GetFirstMsg or GetNextMsg, so a
            // database without messages leaves both lists empty.
            while (stat == Kvadblib.Status.Status_OK)
            {
                Kvadblib.SignalHnd sh = default(Kvadblib.SignalHnd);
                
                DisplayError(stat, "GetFirst/NextMsg");
                if (stat == Kvadblib.Status.Status_OK)
                {
                    // The message is created and added before its signals so each DBCSignal can
                    // point to it; a message with no signals still appears in Messages.
                    dbm = new DBCMessage(mh);
                    messages.Add(dbm);
                    // Loop over all signals in this message
                    stat = Kvadblib.GetFirstSignal(mh, ref sh);
                    while (stat == Kvadblib.Status.Status_OK)
                    {
                        DisplayError(stat, "GetFirst/NextSignal");
                        if (stat == Kvadblib.Status.Status_OK)
                        {
                            DBCSignal ds = new DBCSignal(dbm, sh);
                            signals.Add(ds);
                        }
                        // The same signal handle is passed by ref and advanced in place, so
                        // signals are collected in the order the library returns them.
                        stat = Kvadblib.GetNextSignal(mh, ref sh);
                    }
                }
                stat = Kvadblib.GetNextMsg(dh, ref mh);
            }
        }

        /// <summary>
        /// Prints only non-OK statuses, as for example "ReadFile failed: &lt;status&gt;"; it never
        /// throws, so callers must check the status themselves.
        /// </summary>
        protected void DisplayError(Kvadblib.Status status, String routineName)
        {
            switch (status)
            {
                case Kvadblib.Status.Status_OK:
                    break;
                default:
                    Console.WriteLine("{0} failed: {1}", routineName, status);
                    break;
            }
        }
    }

    /// <summary>
    /// Holds a copy of one signal's properties, read once from the library in the constructor; the
    /// getters only return the cached fields.
    /// </summary>
    public class DBCSignal
    {
        public DBCMessage Message { get; set; }

        protected double minval;
        protected double maxval;
        protected double factor;
        protected double offset;
        protected int startbit;
        protected int length;

        protected String name;
        protected String qname;
        protected String comment;
        protected String unit;

        protected Kvadblib.SignalType rtype;
        protected Kvadblib.SignalType ptype;
        protected Kvadblib.SignalEncoding encoding;
        protected Kvadblib.SIGNAL_MUX mode;

        public double Minval { get { return minval; } }
        public double Maxval { get { return maxval; } }
        public double Factor { get { return factor; } }
        public double Offset { get { return offset; } }
        public int Startbit { get { return startbit; } }
        public int Length { get { return length; } }
        public String Name { get { return name; } }
        public String Qname { get { return qname; } }
        public String Comment { get { return comment; } }
        public String Unit { get { return unit; } }
        public Kvadblib.SignalType Rtype { get { return rtype; } }
        public Kvadblib.SignalType Ptype { get { return ptype; } }
        public Kvadblib.SignalEncoding Encoding { get { return encoding; } }
        public Kvadblib.SIGNAL_MUX Mode { get { return mode; } }

        /// <summary>
        /// Every property is read from sh here and sh is not kept, so later reads never go back to
        /// the library.
        /// </summary>
        public DBCSignal(DBCMessage msg, Kvadblib.SignalHnd sh)
        {
            Message = msg;
            Kvadblib.GetSignalValueLimits(sh, ref minval, ref maxval);
            Kvadblib.GetSignalValueScaling(sh, ref factor, ref offset);
            Kvadblib.GetSignalValueSize(sh, ref startbit, ref length);
            Kvadblib.GetSignalName(sh, ref name);
            Kvadblib.GetSignalQualifiedName(sh, ref qname);
            Kvadblib.GetSignalComment(sh, ref comment);
            Kvadblib.GetSignalUnit(sh, ref unit);
            Kvadblib.GetSignalEncoding(sh, ref encoding);
            Kvadblib.GetSignalRepresentationType(sh, ref rtype);
            Kvadblib.GetSignalPresentationType(sh, ref ptype);
            Kvadblib.GetSignalMode(sh, ref mode);
        }
    }

    /// <summary>
    /// Holds a copy of one message's name, qualified name, comment, id and data length, read once
    /// in the constructor.
    /// </summary>
    public class DBCMessage
    {
        protected String name;
        protected String qname;
        protected String comment;
        protected int id;
        protected int dlc;

        public String Name { get { return name; } }
        public String Qname { get { return qname; } }
        public String Comment { get { return comment; } }
        public int Id { get { return id; } }
        public int Dlc { get { return dlc; } }
        /// <summary>
        /// The setting is read on every call, so a changed setting takes effect the next time the
        /// labels are rebuilt. For example, id 291 gives "Id: 00000123" in hex mode (X8 pads to 8
        /// digits) and "Id: 291" in decimal mode.
        /// </summary>
        public object Key
        {
            get
            {
                if (Dashboarder.Properties.Settings.Default.CANIdsAsHex)
                {
                    return String.Format("Id: {0:X8}    Message: {1}", id, name);
                }
                else
                {
                    return String.Format("Id: {0}    Message: {1}", id, name);
                }
                
            }
        }

        public DBCMessage(Kvadblib.MessageHnd mh)
        {
            Kvadblib.MESSAGE flags = default(Kvadblib.MESSAGE);
            Kvadblib.GetMsgName(mh, ref name);
            Kvadblib.GetMsgQualifiedName(mh, ref qname);
            Kvadblib.GetMsgComment(mh, ref comment);
            Kvadblib.GetMsgId(mh, ref id, ref flags);
            // Remove all bits except actual message ID bits
            id = id & 0x1FFFFFFF;
            Kvadblib.GetMsgDlc(mh, ref dlc);
        }
    }
}
