// Stand-in for the dashboard (device side of the serial link): the OBD2 scan of the vehicle.
using System;
using System.Diagnostics;
using System.Globalization;
using SerialComms;

namespace DashDevice
{
    /// <summary>
    /// The simulated vehicle supports the service 01 PIDs listed, in hex, in the environment
    /// variable DASH_OBD2_PIDS when the stand-in starts (e.g. "05,0C,0D,20,40"), or a petrol car's
    /// usual set. OBD2StartScan starts a scan that takes ScanSeconds; OBD2GetScan gets no reply
    /// until it has finished, then the four words of the PIDs-supported bitmaps: word n holds
    /// PIDs 32n+1 to 32n+32, the first in its top bit.
    /// </summary>
    public partial class Device
    {
        public const string PidsVariable = "DASH_OBD2_PIDS";

        const string DefaultPids = "04,05,06,07,0B,0C,0D,0E,0F,11,1F,20,21,2F,33,40,42,46,5C";

        public double ScanSeconds = 1;

        public uint[] VehiclePids = new uint[4];

        Stopwatch scanClock;
        bool scanned;

        [OnStart]
        void LoadVehicle()
        {
            string list = Environment.GetEnvironmentVariable(PidsVariable);
            if (string.IsNullOrEmpty(list))
                list = DefaultPids;
            Array.Clear(VehiclePids, 0, 4);
            foreach (string s in list.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int pid = int.Parse(s.Trim().Replace("0x", ""), NumberStyles.HexNumber);
                if (pid >= 1 && pid <= 128)
                    VehiclePids[(pid - 1) / 32] |= 1u << (31 - (pid - 1) % 32);
            }
            scanClock = null;
            scanned = false;
        }

        [Handles(SerialEncDec.TEcuMessageType.OBD2StartScan)]
        byte[] OBD2StartScan(Request request)
        {
            scanClock = Stopwatch.StartNew();
            scanned = false;
            Say("OBD2StartScan");
            return new byte[0];
        }

        [Handles(SerialEncDec.TEcuMessageType.OBD2GetScan)]
        byte[] OBD2GetScan(Request request)
        {
            if (!scanned && (scanClock == null || scanClock.Elapsed.TotalSeconds < ScanSeconds))
            {
                Say("OBD2GetScan: {0}", scanClock == null ? "no scan started" : "still scanning");
                return null;
            }
            scanned = true;
            Say("OBD2GetScan: {0:X8} {1:X8} {2:X8} {3:X8}", VehiclePids[0], VehiclePids[1], VehiclePids[2], VehiclePids[3]);
            Reply reply = new Reply();
            foreach (uint w in VehiclePids)
                reply.Int(w);
            return reply.ToArray();
        }
    }
}
