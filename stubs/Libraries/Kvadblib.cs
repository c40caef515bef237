// Stand-in for Kvaser's kvadblib .NET API (Kvaser.Kvadblib.Kvadblib), the native Windows library that
// reads CAN database (.dbc) files. Only the calls DBCDatabase.cs makes are here. It parses the .dbc
// text itself: BO_ (id, name, DLC), SG_ (name, multiplexing, start bit, length, byte order, sign,
// factor, offset, min, max, unit), SIG_VALTYPE_ (float/double signals) and CM_ comments.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Kvaser.Kvadblib
{
    public static class Kvadblib
    {
        public enum Status
        {
            Status_OK = 0,
            Err_Param = -1,
            Err_NoDatabase = -2,
            Err_FileOpen = -3,
            Err_FileParse = -4,
            Err_NoMessage = -5,
            Err_NoSignal = -6
        }

        [Flags]
        public enum DATABASE
        {
            None = 0,
            J1939 = 1
        }

        [Flags]
        public enum MESSAGE
        {
            Standard = 0,
            Extended = 1
        }

        public enum SignalType
        {
            Invalid = 0,
            Signed = 1,
            Unsigned = 2,
            Float = 3,
            Double = 4
        }

        /// <summary>Intel is little endian (@1 in the file), Motorola big endian (@0).</summary>
        public enum SignalEncoding
        {
            Intel = 0,
            Motorola = 1
        }

        /// <summary>
        /// A value of 0 or more is the multiplexer value at which a multiplexed signal is present.
        /// </summary>
        public enum SIGNAL_MUX
        {
            Independent = -1,
            Multiplexer = -2
        }

        public struct Hnd
        {
            internal Database db;
        }

        public struct MessageHnd
        {
            internal Database db;
            internal int index;
        }

        public struct SignalHnd
        {
            internal Message msg;
            internal int index;
        }

        internal class Database
        {
            public string Name = "";
            public DATABASE Flags;
            public List<Message> Messages = new List<Message>();
        }

        internal class Message
        {
            public Database Db;
            public uint RawId;
            public string Name;
            public int Dlc;
            public string Comment = "";
            public List<Signal> Signals = new List<Signal>();
        }

        internal class Signal
        {
            public Message Msg;
            public string Name;
            public SIGNAL_MUX Mode = SIGNAL_MUX.Independent;
            public int StartBit;
            public int Length;
            public SignalEncoding Encoding;
            public SignalType Type;
            public double Factor;
            public double Offset;
            public double Min;
            public double Max;
            public string Unit;
            public string Comment = "";
        }

        public static Status Open(ref Hnd dh)
        {
            dh.db = new Database();
            return Status.Status_OK;
        }

        /// <summary>
        /// This stub only empties the message list and leaves the database on the handle, so later
        /// calls through the same handle still succeed and see an empty database; kvadblib's close
        /// frees the database behind the handle.
        /// </summary>
        public static Status Close(Hnd dh)
        {
            if (dh.db == null)
                return Status.Err_NoDatabase;
            dh.db.Messages.Clear();
            return Status.Status_OK;
        }

        /// <summary>
        /// The stub keeps only message and signal lines, comments, float and double value types and
        /// the J1939 protocol attribute. Value tables and other attributes are passed over without
        /// error, whereas kvadblib loads value tables and attributes too. A BO_ or SG_ line that
        /// the patterns here do not match fails the whole read with Err_FileParse.
        /// </summary>
        public static Status ReadFile(Hnd dh, string filename)
        {
            if (dh.db == null)
                return Status.Err_NoDatabase;
            string text;
            try
            {
                byte[] bytes = File.ReadAllBytes(filename);
                try
                {
                    text = new UTF8Encoding(false, true).GetString(bytes);
                }
                catch (DecoderFallbackException)
                {
                    // Most .dbc files are written in a Windows code page: keep each byte as its character.
                    text = Encoding.GetEncoding(28591).GetString(bytes);
                }
            }
            catch (Exception)
            {
                return Status.Err_FileOpen;
            }
            dh.db.Name = Path.GetFileNameWithoutExtension(filename);
            return Parse(dh.db, text.TrimStart('\uFEFF'));
        }

        public static Status GetDatabaseName(Hnd dh, out string buf)
        {
            buf = dh.db != null ? dh.db.Name : null;
            return dh.db != null ? Status.Status_OK : Status.Err_NoDatabase;
        }

        public static Status GetFlags(Hnd dh, ref DATABASE flags)
        {
            if (dh.db == null)
                return Status.Err_NoDatabase;
            flags = dh.db.Flags;
            return Status.Status_OK;
        }

        public static Status GetFirstMsg(Hnd dh, out MessageHnd mh)
        {
            mh = new MessageHnd { db = dh.db, index = 0 };
            if (dh.db == null)
                return Status.Err_NoDatabase;
            return dh.db.Messages.Count > 0 ? Status.Status_OK : Status.Err_NoMessage;
        }

        public static Status GetNextMsg(Hnd dh, ref MessageHnd mh)
        {
            if (dh.db == null || mh.db != dh.db)
                return Status.Err_Param;
            if (mh.index + 1 >= dh.db.Messages.Count)
                return Status.Err_NoMessage;
            mh.index++;
            return Status.Status_OK;
        }

        public static Status GetFirstSignal(MessageHnd mh, ref SignalHnd sh)
        {
            Message m = MessageOf(mh);
            if (m == null)
                return Status.Err_Param;
            sh.msg = m;
            sh.index = 0;
            return m.Signals.Count > 0 ? Status.Status_OK : Status.Err_NoSignal;
        }

        public static Status GetNextSignal(MessageHnd mh, ref SignalHnd sh)
        {
            Message m = MessageOf(mh);
            if (m == null || sh.msg != m)
                return Status.Err_Param;
            if (sh.index + 1 >= m.Signals.Count)
                return Status.Err_NoSignal;
            sh.index++;
            return Status.Status_OK;
        }

        public static Status GetMsgName(MessageHnd mh, ref string buf)
        {
            Message m = MessageOf(mh);
            if (m == null)
                return Status.Err_Param;
            buf = m.Name;
            return Status.Status_OK;
        }

        public static Status GetMsgQualifiedName(MessageHnd mh, ref string buf)
        {
            Message m = MessageOf(mh);
            if (m == null)
                return Status.Err_Param;
            buf = m.Db.Name + "." + m.Name;
            return Status.Status_OK;
        }

        public static Status GetMsgComment(MessageHnd mh, ref string buf)
        {
            Message m = MessageOf(mh);
            if (m == null)
                return Status.Err_Param;
            buf = m.Comment;
            return Status.Status_OK;
        }

        /// <summary>
        /// The id is given as written in the file: an extended (29-bit) id keeps its bit 31 set.
        /// </summary>
        public static Status GetMsgId(MessageHnd mh, ref int id, ref MESSAGE flags)
        {
            Message m = MessageOf(mh);
            if (m == null)
                return Status.Err_Param;
            id = unchecked((int)m.RawId);
            flags = (m.RawId & 0x80000000u) != 0 ? MESSAGE.Extended : MESSAGE.Standard;
            return Status.Status_OK;
        }

        public static Status GetMsgDlc(MessageHnd mh, ref int dlc)
        {
            Message m = MessageOf(mh);
            if (m == null)
                return Status.Err_Param;
            dlc = m.Dlc;
            return Status.Status_OK;
        }

        public static Status GetSignalName(SignalHnd sh, ref string buf)
        {
            Signal s = SignalOf(sh);
            if (s == null)
                return Status.Err_Param;
            buf = s.Name;
            return Status.Status_OK;
        }

        public static Status GetSignalQualifiedName(SignalHnd sh, ref string buf)
        {
            Signal s = SignalOf(sh);
            if (s == null)
                return Status.Err_Param;
            buf = s.Msg.Db.Name + "." + s.Msg.Name + "." + s.Name;
            return Status.Status_OK;
        }

        public static Status GetSignalComment(SignalHnd sh, ref string buf)
        {
            Signal s = SignalOf(sh);
            if (s == null)
                return Status.Err_Param;
            buf = s.Comment;
            return Status.Status_OK;
        }

        public static Status GetSignalUnit(SignalHnd sh, ref string buf)
        {
            Signal s = SignalOf(sh);
            if (s == null)
                return Status.Err_Param;
            buf = s.Unit;
            return Status.Status_OK;
        }

        public static Status GetSignalValueLimits(SignalHnd sh, ref double minval, ref double maxval)
        {
            Signal s = SignalOf(sh);
            if (s == null)
                return Status.Err_Param;
            minval = s.Min;
            maxval = s.Max;
            return Status.Status_OK;
        }

        public static Status GetSignalValueScaling(SignalHnd sh, ref double factor, ref double offset)
        {
            Signal s = SignalOf(sh);
            if (s == null)
                return Status.Err_Param;
            factor = s.Factor;
            offset = s.Offset;
            return Status.Status_OK;
        }

        /// <summary>
        /// Start bit as written in the file: the lowest bit for Intel signals, the most significant
        /// bit for Motorola signals.
        /// </summary>
        public static Status GetSignalValueSize(SignalHnd sh, ref int startbit, ref int length)
        {
            Signal s = SignalOf(sh);
            if (s == null)
                return Status.Err_Param;
            startbit = s.StartBit;
            length = s.Length;
            return Status.Status_OK;
        }

        public static Status GetSignalEncoding(SignalHnd sh, ref SignalEncoding encoding)
        {
            Signal s = SignalOf(sh);
            if (s == null)
                return Status.Err_Param;
            encoding = s.Encoding;
            return Status.Status_OK;
        }

        public static Status GetSignalRepresentationType(SignalHnd sh, ref SignalType type)
        {
            Signal s = SignalOf(sh);
            if (s == null)
                return Status.Err_Param;
            type = s.Type;
            return Status.Status_OK;
        }

        /// <summary>
        /// The physical value is a float once a factor or offset other than 1 and 0 scales it.
        /// </summary>
        public static Status GetSignalPresentationType(SignalHnd sh, ref SignalType type)
        {
            Signal s = SignalOf(sh);
            if (s == null)
                return Status.Err_Param;
            bool scaled = s.Factor != 1.0 || s.Offset != 0.0;
            type = (scaled && s.Type != SignalType.Double) ? SignalType.Float : s.Type;
            return Status.Status_OK;
        }

        public static Status GetSignalMode(SignalHnd sh, ref SIGNAL_MUX mux)
        {
            Signal s = SignalOf(sh);
            if (s == null)
                return Status.Err_Param;
            mux = s.Mode;
            return Status.Status_OK;
        }

        private static Message MessageOf(MessageHnd mh)
        {
            if (mh.db == null || mh.index < 0 || mh.index >= mh.db.Messages.Count)
                return null;
            return mh.db.Messages[mh.index];
        }

        private static Signal SignalOf(SignalHnd sh)
        {
            if (sh.msg == null || sh.index < 0 || sh.index >= sh.msg.Signals.Count)
                return null;
            return sh.msg.Signals[sh.index];
        }

        #region .dbc parsing

        private const string Num = @"[-+]?(?:\d+\.?\d*|\.\d+)(?:[eE][-+]?\d+)?";
        private static readonly Regex reMessage = new Regex(@"^BO_\s+(\d+)\s+(\w+)\s*:\s*(\d+)");
        private static readonly Regex reSignal = new Regex(@"^SG_\s+(\w+)\s*(M|m\d+M?)?\s*:\s*(\d+)\s*\|\s*(\d+)\s*@\s*([01])\s*([+-])\s*\(\s*(" + Num + @")\s*,\s*(" + Num + @")\s*\)\s*\[\s*(" + Num + @")\s*\|\s*(" + Num + @")\s*\]\s*""((?:[^""\\]|\\.)*)""");
        private static readonly Regex reComment = new Regex(@"^CM_\s+(?:(BO_)\s+(\d+)\s+|(SG_)\s+(\d+)\s+(\w+)\s+|(?:BU_|EV_)\s+\w+\s+)?""((?:[^""\\]|\\.)*)""\s*;", RegexOptions.Singleline);
        private static readonly Regex reValType = new Regex(@"^SIG_VALTYPE_\s+(\d+)\s+(\w+)\s*:?\s*([0-3])\s*;");
        private static readonly Regex reProtocol = new Regex(@"^BA_\s+""ProtocolType""\s+""J1939""\s*;");

        private static double ParseNum(string s)
        {
            return double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private static string Unescape(string s)
        {
            return s.Replace("\\\"", "\"").Replace("\\\\", "\\");
        }

        /// <summary>
        /// Reads the statements line by line; a comment (CM_) may run over several lines up to its
        /// closing quote and semicolon. Signal lines belong to the message line above them.
        /// </summary>
        private static Status Parse(Database db, string text)
        {
            string[] lines = text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
            Message current = null;
            bool sawMessageOrVersion = false;

            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.Length == 0)
                    continue;

                if (line.StartsWith("VERSION") || line.StartsWith("NS_") || line.StartsWith("BU_"))
                {
                    sawMessageOrVersion = true;
                }

                if (line.StartsWith("BO_ "))
                {
                    Match m = reMessage.Match(line);
                    if (!m.Success)
                        return Status.Err_FileParse;
                    current = new Message
                    {
                        Db = db,
                        RawId = uint.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture),
                        Name = m.Groups[2].Value,
                        Dlc = int.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture)
                    };
                    db.Messages.Add(current);
                    sawMessageOrVersion = true;
                }
                else if (line.StartsWith("SG_ "))
                {
                    Match m = reSignal.Match(line);
                    if (!m.Success || current == null)
                        return Status.Err_FileParse;
                    Signal s = new Signal
                    {
                        Msg = current,
                        Name = m.Groups[1].Value,
                        StartBit = int.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture),
                        Length = int.Parse(m.Groups[4].Value, CultureInfo.InvariantCulture),
                        Encoding = m.Groups[5].Value == "1" ? SignalEncoding.Intel : SignalEncoding.Motorola,
                        Type = m.Groups[6].Value == "-" ? SignalType.Signed : SignalType.Unsigned,
                        Factor = ParseNum(m.Groups[7].Value),
                        Offset = ParseNum(m.Groups[8].Value),
                        Min = ParseNum(m.Groups[9].Value),
                        Max = ParseNum(m.Groups[10].Value),
                        Unit = Unescape(m.Groups[11].Value)
                    };
                    string mux = m.Groups[2].Value;
                    if (mux == "M")
                        s.Mode = SIGNAL_MUX.Multiplexer;
                    else if (mux.StartsWith("m"))
                        s.Mode = (SIGNAL_MUX)int.Parse(mux.Substring(1).TrimEnd('M'), CultureInfo.InvariantCulture);
                    current.Signals.Add(s);
                }
                else if (line.StartsWith("CM_ "))
                {
                    // Join the following lines until the comment's closing quote and semicolon.
                    string stmt = line;
                    Match m = reComment.Match(stmt);
                    while (!m.Success && i + 1 < lines.Length)
                    {
                        stmt += "\n" + lines[++i];
                        m = reComment.Match(stmt.TrimEnd());
                    }
                    if (!m.Success)
                        return Status.Err_FileParse;
                    string comment = Unescape(m.Groups[6].Value);
                    if (m.Groups[1].Success)
                    {
                        Message msg = FindMessage(db, m.Groups[2].Value);
                        if (msg != null)
                            msg.Comment = comment;
                    }
                    else if (m.Groups[3].Success)
                    {
                        Message msg = FindMessage(db, m.Groups[4].Value);
                        Signal s = msg == null ? null : msg.Signals.Find(x => x.Name == m.Groups[5].Value);
                        if (s != null)
                            s.Comment = comment;
                    }
                    current = null;
                }
                else if (line.StartsWith("SIG_VALTYPE_ "))
                {
                    Match m = reValType.Match(line);
                    if (m.Success)
                    {
                        Message msg = FindMessage(db, m.Groups[1].Value);
                        Signal s = msg == null ? null : msg.Signals.Find(x => x.Name == m.Groups[2].Value);
                        if (s != null && m.Groups[3].Value == "1")
                            s.Type = SignalType.Float;
                        else if (s != null && m.Groups[3].Value == "2")
                            s.Type = SignalType.Double;
                    }
                    current = null;
                }
                else
                {
                    if (reProtocol.IsMatch(line))
                        db.Flags |= DATABASE.J1939;
                    // Any other statement ends the signal lines of the message above.
                    if (!lines[i].StartsWith(" ") && !lines[i].StartsWith("\t"))
                        current = null;
                }
            }
            // A file with none of the sections of a CAN database is not one.
            return sawMessageOrVersion ? Status.Status_OK : Status.Err_FileParse;
        }

        private static Message FindMessage(Database db, string id)
        {
            uint rawId = uint.Parse(id, CultureInfo.InvariantCulture);
            return db.Messages.Find(x => x.RawId == rawId);
        }

        #endregion
    }
}
