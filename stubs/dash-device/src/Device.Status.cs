// Stand-in for the dashboard (device side of the serial link): live values and Status replies.
using System;
using System.Diagnostics;
using SerialComms;

namespace DashDevice
{
    /// <summary>
    /// A car driven round a lap (60 s unless set): the engine revs up and down through the gears,
    /// the coolant runs hot from 2/3 to 5/6 of each lap (its alarm bit is set then),
    /// the odometer and trip count the distance. Each Status reply carries the next 8 channels of the list in
    /// turn, as (id, valid, alarm, raw, cooked).
    /// </summary>
    public partial class Device
    {
        /// <summary>
        /// The channel ids of Zenretia.Config.eChannelType: 0..27, then Odometer and Trip.
        /// </summary>
        static readonly byte[] StatusIds = BuildStatusIds();

        /// <summary>
        /// Length of the simulated lap; everything in it scales with it (--lap).
        /// </summary>
        public double LapSeconds = 60;

        Stopwatch clock;
        int nextStatusId;
        double lastDistanceAt;

        /// <summary>
        /// Kilometres, kept in the state file "odometer" and reset by ResetOdometer.
        /// </summary>
        public double Odometer;
        public double Trip;

        static byte[] BuildStatusIds()
        {
            byte[] ids = new byte[30];
            for (int i = 0; i < 28; i++)
                ids[i] = (byte)i;
            ids[28] = 102;
            ids[29] = 103;
            return ids;
        }

        [OnStart]
        void StartSimulation()
        {
            clock = Stopwatch.StartNew();
            lastDistanceAt = 0;
            nextStatusId = 0;
            Trip = 0;
        }

        [OnStart]
        void LoadOdometer()
        {
            byte[] b = LoadState("odometer");
            Odometer = (b != null && b.Length == 8) ? BitConverter.ToDouble(b, 0) : 0;
        }

        public void SaveOdometer()
        {
            SaveState("odometer", BitConverter.GetBytes(Odometer));
        }

        double Seconds { get { return clock.Elapsed.TotalSeconds; } }

        /// <summary>
        /// 0..1 over the lap: full throttle on the straights, lifting into the corners.
        /// </summary>
        double Throttle(double t)
        {
            double x = Math.Sin(2 * Math.PI * t / 12);
            return Math.Max(0, Math.Min(1, 0.55 + 0.6 * x));
        }

        int Gear(double t)
        {
            return 1 + (int)(Throttle(t) * 4.99 + (t % LapSeconds) / LapSeconds);
        }

        double Rpm(double t)
        {
            double shift = (t * 2.7) % 1.0; // climbs through each gear, drops at the shift
            return 1500 + 5500 * Throttle(t) * (0.6 + 0.4 * shift);
        }

        double SpeedKph(double t)
        {
            return Rpm(t) / 7000 * 40 * Gear(t);
        }

        /// <summary>
        /// Coolant runs hot from 40 s to 50 s of a 60 s lap.
        /// </summary>
        bool Overheating(double t)
        {
            double lapTime = (t % LapSeconds) / LapSeconds;
            return lapTime >= 40.0 / 60 && lapTime < 50.0 / 60;
        }

        double Coolant(double t)
        {
            return Overheating(t) ? 108 + (t % 1) : 88 + 4 * Math.Sin(t / 10);
        }

        /// <summary>
        /// Adds the distance driven since the last call.
        /// </summary>
        void Drive(double t)
        {
            double km = SpeedKph(t) * (t - lastDistanceAt) / 3600;
            lastDistanceAt = t;
            bool step = Math.Floor(Odometer * 10) != Math.Floor((Odometer + km) * 10);
            Odometer += km;
            Trip += km;
            if (step)
                SaveOdometer();
        }

        /// <summary>
        /// Cooked value and raw reading of one channel at time t, and whether it is in alarm.
        /// ADC channels read 10 bits over 0..5 V; the others report the cooked value as raw.
        /// </summary>
        void Channel(int id, double t, out float raw, out float cooked, out bool alarm)
        {
            double v;
            alarm = false;
            switch (id)
            {
                case 0: v = Rpm(t); break;                                  // EngineSpeed
                case 1: v = SpeedKph(t); break;                             // GroundSpeed
                case 2: v = 95 + 5 * Math.Sin(t / 15); break;               // EngineOilTemperature
                case 3: v = Coolant(t); alarm = Overheating(t); break;      // EngineCoolantTemperature
                case 4: v = 30 + 70 * Throttle(t); break;                   // ManifoldAbsolutePressure kPa
                case 5: v = 25 + 3 * Math.Sin(t / 20); break;               // InletAirTemperature
                case 6: v = 70 + 6 * Math.Sin(t / 25); break;               // GearboxOilTemperature
                case 7: v = Gear(t); break;                                 // GearNumber
                case 8: v = 100 * Throttle(t); break;                       // ThrottlePosition %
                case 9: v = 1 + 4.5 * Rpm(t) / 7000; break;                 // EngineOilPressure bar
                case 10: v = 3 + 0.05 * Math.Sin(t); break;                 // FuelPressure bar
                case 11: v = 1 - 0.15 * Throttle(t) + 0.02 * Math.Sin(7 * t); break; // Lambda
                case 22: case 23: case 24: case 25: case 26:                // ADC1..ADC5
                    double volts = 2.5 + 2.4 * Math.Sin(t / (2 + id - 22));
                    raw = (float)Math.Round(volts * 1023 / 5);
                    cooked = (float)volts;
                    return;
                case 27:                                                    // ADC6, supply
                    double supply = 13.8 + 0.2 * Math.Sin(t / 3);
                    raw = (float)Math.Round(supply / 4 * 1023 / 5);
                    cooked = (float)supply;
                    return;
                case 102: v = Odometer; break;
                case 103: v = Trip; break;
                default: v = 10 * (id - 11) + 5 * Math.Sin(t / (id - 10)); break; // Custom1..10
            }
            cooked = (float)v;
            raw = (float)Math.Round(v);
        }

        /// <summary>
        /// Status word bits in the PC's status strip order: CAN Rx 1, CAN Tx 1, CAN Rx 2,
        /// CAN Tx 2, Aux Out 1 (shift light), Aux Out 2 (alarm), Logging (moving).
        /// </summary>
        ushort StatusWord(double t)
        {
            int w = 0;
            w |= 1 << 0;
            if ((int)(t * 2) % 2 == 0) w |= 1 << 1;
            if ((int)(t / 5) % 3 != 0) w |= 1 << 2;
            if (Rpm(t) > 6000) w |= 1 << 4;
            if (Overheating(t)) w |= 1 << 5;
            if (SpeedKph(t) > 5) w |= 1 << 6;
            return (ushort)w;
        }

        [Handles(SerialEncDec.TEcuMessageType.Status)]
        byte[] Status(Request request)
        {
            double t = Seconds;
            Drive(t);
            int valid = 0, alarms = 0;
            byte[] ids = new byte[8];
            float[] raw = new float[8], cooked = new float[8];
            for (int i = 0; i < 8; i++)
            {
                bool alarm;
                ids[i] = StatusIds[nextStatusId];
                nextStatusId = (nextStatusId + 1) % StatusIds.Length;
                Channel(ids[i], t, out raw[i], out cooked[i], out alarm);
                RecordSent(ids[i], cooked[i], alarm); // the engine log (Device.Stats.cs)
                valid |= 1 << i;
                if (alarm)
                    alarms |= 1 << i;
            }

            Reply reply = new Reply().Word(StatusWord(t)).Byte(valid).Byte(alarms).Bytes(ids);
            foreach (float f in raw)
                reply.Float(f);
            foreach (float f in cooked)
                reply.Float(f);
            if (Verbose)
                Say("Status {0}", string.Join(" ", Array.ConvertAll(ids, id => id.ToString())));
            return reply.ToArray();
        }
    }
}
