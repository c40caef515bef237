// Stand-in for the dashboard (device side of the serial link): the engine log (stats and run times).
using System;
using System.IO;
using SerialComms;

namespace DashDevice
{
    /// <summary>
    /// The engine log: four run times in seconds (engine running, i.e. above the crank threshold;
    /// above the RPM threshold; above the throttle threshold; above both), the alarms raised and
    /// acknowledged, and the highest value sent for each of the channels 0..27. The thresholds
    /// are those of the flashed configuration (0 without one). The log is brought up to date once
    /// a second, counted from start or from the last ResetStats, and kept in the state file
    /// "stats"; GetStats reads the log as it stood at its index-0 request. The simulated driver
    /// acknowledges each alarm two seconds after it came on.
    /// </summary>
    public partial class Device
    {
        /// <summary>
        /// The PC shows a maximum that was never recorded as "---".
        /// </summary>
        const float NoMaximum = -10000000;

        /// <summary>
        /// Run times (4 Int32), alarms raised and acknowledged (2 Int16), maxima (28 Single).
        /// </summary>
        const int StatsLength = 4 * 4 + 2 * 2 + 28 * 4;

        /// <summary>
        /// The log as GetStats reads it.
        /// </summary>
        public double[] RunTimes = new double[4];
        public int AlarmsRaised, AlarmsAcked;
        public float[] Maxima = new float[28];

        // What happened since the log was last brought up to date.
        double[] liveRunTimes = new double[4];
        int liveRaised, liveAcked;
        float[] liveMaxima = new float[28];

        double[] alarmSince = new double[28];
        bool[] alarmAcked = new bool[28];
        double runTimesAt, logStartAt, loggedAt;
        byte[] statsSnapshot = new byte[StatsLength];

        [OnStart]
        void LoadStats()
        {
            ClearStats(true, true);
            byte[] b = LoadState("stats");
            if (b != null && b.Length == StatsLength)
            {
                BinaryReader rd = new BinaryReader(new MemoryStream(b));
                for (int i = 0; i < 4; i++)
                    RunTimes[i] = rd.ReadInt32();
                AlarmsRaised = rd.ReadInt16();
                AlarmsAcked = rd.ReadInt16();
                for (int i = 0; i < 28; i++)
                    Maxima[i] = rd.ReadSingle();
                Array.Copy(RunTimes, liveRunTimes, 4);
                Array.Copy(Maxima, liveMaxima, 28);
                liveRaised = AlarmsRaised;
                liveAcked = AlarmsAcked;
            }
            runTimesAt = logStartAt = loggedAt = 0;
        }

        void ClearStats(bool stats, bool runTimes)
        {
            if (stats)
            {
                AlarmsRaised = AlarmsAcked = liveRaised = liveAcked = 0;
                for (int i = 0; i < 28; i++)
                {
                    Maxima[i] = liveMaxima[i] = NoMaximum;
                    alarmSince[i] = -1;
                }
            }
            if (runTimes)
            {
                Array.Clear(RunTimes, 0, 4);
                Array.Clear(liveRunTimes, 0, 4);
            }
        }

        /// <summary>
        /// Called for every channel value a Status reply carries.
        /// </summary>
        public void RecordSent(int id, float cooked, bool alarm)
        {
            UpdateStats();
            if (id >= 28)
                return;
            liveMaxima[id] = Math.Max(liveMaxima[id], cooked);
            double t = Seconds;
            if (!alarm)
                alarmSince[id] = -1;
            else if (alarmSince[id] < 0)
            {
                alarmSince[id] = t;
                alarmAcked[id] = false;
                liveRaised++;
            }
            else if (!alarmAcked[id] && t - alarmSince[id] >= 2)
            {
                alarmAcked[id] = true;
                liveAcked++;
            }
        }

        /// <summary>
        /// Thresholds from the flashed image: after the length word, 28 bytes of project header,
        /// then RPM (Int16), crank (Int16) and throttle % (byte).
        /// </summary>
        void StatsThresholds(out int rpm, out int crank, out int tps)
        {
            rpm = crank = tps = 0;
            if (Config.Length >= 35)
            {
                rpm = BitConverter.ToInt16(Config, 30);
                crank = BitConverter.ToInt16(Config, 32);
                tps = Config[34];
            }
        }

        /// <summary>
        /// Counts the run times up to now from the simulation, and brings the log up to date at
        /// each whole second since it was started.
        /// </summary>
        void UpdateStats()
        {
            double now = Seconds;
            int rpmThreshold, crankThreshold, tpsThreshold;
            StatsThresholds(out rpmThreshold, out crankThreshold, out tpsThreshold);
            while (runTimesAt < now)
            {
                double dt = Math.Min(0.05, now - runTimesAt);
                double rpm = Rpm(runTimesAt), tps = 100 * Throttle(runTimesAt);
                if (rpm > crankThreshold) liveRunTimes[0] += dt;
                if (rpm > rpmThreshold) liveRunTimes[1] += dt;
                if (tps > tpsThreshold) liveRunTimes[2] += dt;
                if (rpm > rpmThreshold && tps > tpsThreshold) liveRunTimes[3] += dt;
                runTimesAt += dt;
            }
            if (Math.Floor(now - logStartAt) > Math.Floor(loggedAt - logStartAt))
            {
                Array.Copy(liveRunTimes, RunTimes, 4);
                Array.Copy(liveMaxima, Maxima, 28);
                AlarmsRaised = liveRaised;
                AlarmsAcked = liveAcked;
                SaveState("stats", StatsRecord());
            }
            loggedAt = now;
        }

        byte[] StatsRecord()
        {
            Reply r = new Reply();
            foreach (double s in RunTimes)
                r.Int((uint)(int)s);
            r.Word(AlarmsRaised).Word(AlarmsAcked);
            foreach (float f in Maxima)
                r.Float(f);
            return r.ToArray();
        }

        /// <summary>
        /// Index is the byte offset in the log; the reply carries at most Length bytes from there,
        /// none past its end (a reply of no bytes ends the PC's transfer).
        /// </summary>
        [Handles(SerialEncDec.TEcuMessageType.GetStats)]
        byte[] GetStats(Request request)
        {
            int index = request.ReadWord();
            int length = request.ReadWord();
            if (index == 0)
            {
                UpdateStats();
                statsSnapshot = StatsRecord();
                Say("GetStats: run times {0} {1} {2} {3} s, alarms {4} raised {5} acknowledged", (int)RunTimes[0], (int)RunTimes[1], (int)RunTimes[2], (int)RunTimes[3], AlarmsRaised, AlarmsAcked);
            }
            length = Math.Max(0, Math.Min(Math.Min(length, 146), StatsLength - index));
            byte[] data = new byte[length];
            if (length > 0)
                Array.Copy(statsSnapshot, index, data, 0, length);
            return new Reply().Word(index).Word(length).Bytes(data).ToArray();
        }

        /// <summary>
        /// Index 0 clears the maxima and alarm counts, index 1 the run times. The reply echoes
        /// the index with no data.
        /// </summary>
        [Handles(SerialEncDec.TEcuMessageType.ResetStats)]
        byte[] ResetStats(Request request)
        {
            int index = request.ReadWord();
            UpdateStats();
            ClearStats(index == 0, index == 1);
            logStartAt = loggedAt = Seconds;
            SaveState("stats", StatsRecord());
            Say("ResetStats: {0}", index == 0 ? "maxima and alarms" : index == 1 ? "run times" : "nothing (index " + index + ")");
            return new Reply().Word(index).Word(0).ToArray();
        }
    }
}
