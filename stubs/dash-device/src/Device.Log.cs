// Stand-in for the dashboard (device side of the serial link): the data log.
using System;
using System.IO;
using SerialComms;

namespace DashDevice
{
    /// <summary>
    /// Logs the simulated values ten times a second while it runs, in the record layout defined at
    /// the top of Zenretia.Dashboarder/DataLogging.cs (145 bytes a sample), into a log
    /// memory of LogSectors sectors of 64 KB; a full log takes no more samples. The log is kept
    /// in the state file "log" across restarts; a start or Reset begins a new session, ResetLog
    /// empties the log and begins one too. Samples are taken when a log request comes, for every
    /// tenth of a second since the last one.
    /// </summary>
    public partial class Device
    {
        public const int LogRecordSize = 145;
        public const int LogSectors = 16;
        const double LogPeriod = 0.1;

        MemoryStream logMemory;
        uint logEpoch;
        double logStartedAt;
        long logSamples;

        [OnStart]
        void StartLogSession()
        {
            if (logMemory == null)
            {
                logMemory = new MemoryStream();
                byte[] b = LoadState("log");
                if (b != null)
                    logMemory.Write(b, 0, b.Length - b.Length % LogRecordSize);
            }
            logEpoch = (uint)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            logStartedAt = 0;
            logSamples = 0;
        }

        /// <summary>
        /// Takes the samples due since the last one, and adds them to the state file too.
        /// </summary>
        void LogUpToNow()
        {
            double now = Seconds;
            MemoryStream added = new MemoryStream();
            BinaryWriter w = new BinaryWriter(added);
            while (logStartedAt + logSamples * LogPeriod <= now && logMemory.Length + added.Length + LogRecordSize <= LogSectors * 0x10000L)
            {
                double t = logStartedAt + logSamples * LogPeriod;
                w.Write(logEpoch);
                w.Write((uint)Math.Round(logSamples * LogPeriod * 1000));
                w.Write(0xFFFFFFFFu);                                   // every value is valid
                w.Write(logSamples == 0 ? 0xFFFFFFFFu : 0x7FFFFFFFu);   // all logged; bit 31 starts the session
                w.Write((byte)('0' + Gear(t)));
                for (int id = 0; id < 28; id++)
                {
                    float raw, cooked;
                    bool alarm;
                    Channel(id, t, out raw, out cooked, out alarm);
                    w.Write(cooked);
                }
                w.Write(Rpm(t) > 6000 ? 1f : 0f);       // Aux1, the shift light
                w.Write(Overheating(t) ? 1f : 0f);      // Aux2, the alarm output
                w.Write(Overheating(t) ? 1f : 0f);      // AlarmPresent
                w.Write(0f);                            // AlarmAcked
                logSamples++;
            }
            w.Flush();
            if (added.Length == 0)
                return;
            added.WriteTo(logMemory);
            using (FileStream f = new FileStream(StatePath("log"), FileMode.Append))
                added.WriteTo(f);
        }

        [Handles(SerialEncDec.TEcuMessageType.GetLogInfo)]
        byte[] GetLogInfo(Request request)
        {
            LogUpToNow();
            long end = logMemory.Length;
            Say("GetLogInfo: log reaches sector {0}, address {1} ({2} samples)", end >> 16, end & 0xFFFF, end / LogRecordSize);
            return new Reply().Word((int)(end >> 16)).Word((int)(end & 0xFFFF))
                .Word(Version[0]).Word(Version[1]).Word(Version[2]).ToArray();
        }

        /// <summary>
        /// The 64 bytes from the place asked for; past the log's end the memory reads 0xFF.
        /// </summary>
        [Handles(SerialEncDec.TEcuMessageType.GetLog)]
        byte[] GetLog(Request request)
        {
            int sector = request.ReadWord();
            int address = request.ReadWord();
            long start = ((long)sector << 16) | (long)address;
            byte[] data = new byte[SerialEncDec.CONFIG_XFER_SIZE];
            byte[] log = logMemory.GetBuffer();
            for (int i = 0; i < data.Length; i++)
                data[i] = (start + i < logMemory.Length) ? log[start + i] : (byte)0xFF;
            if (Verbose)
                Say("GetLog sector {0} address {1}", sector, address);
            return new Reply().Word(sector).Word(address).Bytes(data).ToArray();
        }

        [Handles(SerialEncDec.TEcuMessageType.ResetLog)]
        byte[] ResetLog(Request request)
        {
            logMemory.SetLength(0);
            SaveState("log", null);
            StartLogSession();
            logStartedAt = Seconds;
            Say("ResetLog");
            return new byte[0];
        }
    }
}
