using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SerialComms;
using Zenretia.Config;

namespace Zenretia.Dashboarder
{
    /// <summary>
    /// One OBD2 service 01 PID: what it measures and how its reply bytes A (and B) give the
    /// value, as (raw x Scale / Divisor) + Offset. Bytes 0 marks a PID that holds no value
    /// (the PIDs-supported bitmaps).
    /// </summary>
    public class OBD2PID
    {
        public int Pid { get; set; }
        public string Name { get; set; }
        public string Units { get; set; }
        public int Bytes { get; set; }
        public float Scale { get; set; }
        public float Divisor { get; set; }
        public float Offset { get; set; }
        public float Minimum { get; set; }
        public float Maximum { get; set; }

        public string PidText
        {
            get { return string.Format("0x{0:X2}", Pid); }
        }

        public OBD2PID(int pid, string name, string units, int bytes, float scale, float divisor, float offset, float min, float max)
        {
            Pid = pid;
            Name = name;
            Units = units;
            Bytes = bytes;
            Scale = scale;
            Divisor = divisor;
            Offset = offset;
            Minimum = min;
            Maximum = max;
        }

        /// <summary>
        /// The standard PIDs of service 01 that give a value in one or two bytes.
        /// </summary>
        public static readonly OBD2PID[] Known = new OBD2PID[]
        {
            new OBD2PID(0x04, "Calculated engine load", "%", 1, 100, 255, 0, 0, 100),
            new OBD2PID(0x05, "Engine coolant temperature", "C", 1, 1, 1, -40, -40, 215),
            new OBD2PID(0x06, "Short term fuel trim bank 1", "%", 1, 100, 128, -100, -100, 99.2f),
            new OBD2PID(0x07, "Long term fuel trim bank 1", "%", 1, 100, 128, -100, -100, 99.2f),
            new OBD2PID(0x08, "Short term fuel trim bank 2", "%", 1, 100, 128, -100, -100, 99.2f),
            new OBD2PID(0x09, "Long term fuel trim bank 2", "%", 1, 100, 128, -100, -100, 99.2f),
            new OBD2PID(0x0A, "Fuel pressure", "kPa", 1, 3, 1, 0, 0, 765),
            new OBD2PID(0x0B, "Intake manifold absolute pressure", "kPa", 1, 1, 1, 0, 0, 255),
            new OBD2PID(0x0C, "Engine speed", "rpm", 2, 1, 4, 0, 0, 16383.75f),
            new OBD2PID(0x0D, "Vehicle speed", "km/h", 1, 1, 1, 0, 0, 255),
            new OBD2PID(0x0E, "Timing advance", "deg", 1, 1, 2, -64, -64, 63.5f),
            new OBD2PID(0x0F, "Intake air temperature", "C", 1, 1, 1, -40, -40, 215),
            new OBD2PID(0x10, "Mass air flow rate", "g/s", 2, 1, 100, 0, 0, 655.35f),
            new OBD2PID(0x11, "Throttle position", "%", 1, 100, 255, 0, 0, 100),
            new OBD2PID(0x1F, "Run time since engine start", "s", 2, 1, 1, 0, 0, 65535),
            new OBD2PID(0x21, "Distance travelled with MIL on", "km", 2, 1, 1, 0, 0, 65535),
            new OBD2PID(0x23, "Fuel rail gauge pressure", "kPa", 2, 10, 1, 0, 0, 655350),
            new OBD2PID(0x2C, "Commanded EGR", "%", 1, 100, 255, 0, 0, 100),
            new OBD2PID(0x2F, "Fuel tank level", "%", 1, 100, 255, 0, 0, 100),
            new OBD2PID(0x31, "Distance travelled since codes cleared", "km", 2, 1, 1, 0, 0, 65535),
            new OBD2PID(0x33, "Absolute barometric pressure", "kPa", 1, 1, 1, 0, 0, 255),
            new OBD2PID(0x42, "Control module voltage", "V", 2, 1, 1000, 0, 0, 65.535f),
            new OBD2PID(0x43, "Absolute load value", "%", 2, 100, 255, 0, 0, 25700),
            new OBD2PID(0x44, "Commanded air-fuel equivalence ratio", "lambda", 2, 2, 65536, 0, 0, 2),
            new OBD2PID(0x45, "Relative throttle position", "%", 1, 100, 255, 0, 0, 100),
            new OBD2PID(0x46, "Ambient air temperature", "C", 1, 1, 1, -40, -40, 215),
            new OBD2PID(0x49, "Accelerator pedal position D", "%", 1, 100, 255, 0, 0, 100),
            new OBD2PID(0x5C, "Engine oil temperature", "C", 1, 1, 1, -40, -40, 210),
            new OBD2PID(0x5E, "Engine fuel rate", "l/h", 2, 1, 20, 0, 0, 3276.75f),
        };

        /// <summary>
        /// The known PID, a PIDs-supported bitmap (0x20, 0x40, ...), or a PID read as its raw
        /// byte A.
        /// </summary>
        public static OBD2PID For(int pid)
        {
            foreach (OBD2PID p in Known)
            {
                if (p.Pid == pid)
                    return p;
            }
            if (pid % 32 == 0)
                return new OBD2PID(pid, string.Format("PIDs supported 0x{0:X2}-0x{1:X2}", pid + 1, pid + 32), "", 0, 1, 1, 0, 0, 0);
            return new OBD2PID(pid, string.Format("PID 0x{0:X2}", pid), "", 1, 1, 1, 0, 0, 255);
        }

        /// <summary>
        /// Makes the channel poll this PID with service 01: the PID goes in CompoundId, the value
        /// is read big-endian from byte 3 of the reply (length, 0x41, PID, A, B).
        /// </summary>
        public void SetUp(CANDefinition def)
        {
            def.FormatType = CANDefinitionType.OBD2;
            def.Obd2ServiceMode = 1;
            def.CompoundId = (ushort)Pid;
            def.Position = 3;
            def.Size = Bytes == 2 ? CANDefinitionSize.Word : CANDefinitionSize.Byte;
            def.Endian = CANDefinitionEnd.Big;
            def.Mask = (ushort)(Bytes == 2 ? 0xFFFF : 0x00FF);
            def.PreOffset = 0;
            def.Scale = Scale;
            def.Divisor = Divisor;
            def.PostOffset = Offset;
            def.MinimumValue = Minimum;
            def.MaximumValue = Maximum;
        }
    }

    /// <summary>
    /// The "OBD2 Import" tab: asks the dashboard which PIDs the vehicle supports and lists them;
    /// a listed PID dropped onto a CAN channel in the channel list sets that channel up for it.
    /// </summary>
    public partial class OBD2Import : UserControl
    {
        /// <summary>
        /// Seconds to keep asking for the scan before giving up.
        /// </summary>
        protected const int SCAN_TIMEOUT = 20;

        protected bool scanning;
        protected int scanAsks;

        public OBD2Import()
        {
            InitializeComponent();
            CommsManager.Received += new EventHandler<SerialMessageEventArgs>(Received);
        }

        /// <summary>
        /// Called from Tools -> Import OBD2 after the tab is selected, and by the Scan button.
        /// The dash scans the vehicle after OBD2StartScan and answers OBD2GetScan only when it
        /// has finished, so GetScan is asked once a second until it answers.
        /// </summary>
        public void StartScan()
        {
            objectListView1.ClearObjects();
            lblStatus.Text = "Scanning the vehicle...";
            scanning = true;
            scanAsks = 0;
            CommsManager.AddMessage(new OBD2StartScanMessage());
            timScan.Start();
        }

        private void btnScan_Click(object sender, EventArgs e)
        {
            StartScan();
        }

        private void timScan_Tick(object sender, EventArgs e)
        {
            if (++scanAsks > SCAN_TIMEOUT)
            {
                timScan.Stop();
                scanning = false;
                lblStatus.Text = "The dashboard did not answer the scan";
                return;
            }
            CommsManager.AddMessage(new OBD2GetScanMessage());
        }

        /// <summary>
        /// CommsManager raises this on its own threads; the scan is taken on the UI thread.
        /// </summary>
        private void Received(object sender, SerialMessageEventArgs e)
        {
            if (e.Message.MsgType != SerialEncDec.TEcuMessageType.OBD2GetScan)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<SerialMessageEventArgs>(Received), new object[] { sender, e });
                return;
            }
            if (!scanning)
                return;
            scanning = false;
            timScan.Stop();

            OBD2GetScanMessage scan = e.Message as OBD2GetScanMessage;
            List<OBD2PID> pids = new List<OBD2PID>();
            for (int pid = 1; pid <= 128; pid++)
            {
                if (scan.IsAvailable(pid))
                    pids.Add(OBD2PID.For(pid));
            }
            objectListView1.SetObjects(pids);
            lblStatus.Text = string.Format("{0} PIDs found: drag a PID onto the required CAN channel in the channel list", pids.Count);
        }
    }
}
