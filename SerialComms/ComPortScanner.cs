/*
 * Tracks which serial ports are attached and raises PortAdded and PortRemoved when that set
 * changes. Each scan, GetPortNames collects two kinds of ports: USB devices whose manufacturer and
 * product match a PidVidPair, mapped to port names through the ftdibus registry tree, and every
 * port the SetupAPI enumerator reports. ScanForPorts then compares that list with
 * availablePortNames by FriendlyName. ProcessHub and GetPortNames share the discoveredNames field,
 * which GetPortNames resets before each walk. The constructor scans once; the 2000 ms timer first
 * runs after ScanNow starts it, and each tick restarts it after its scan.
 */
using System;
using System.Collections.Generic;
using System.Timers;

namespace SerialComms
{
    /// <summary>
    /// Manufacturer and product strings that ProcessHub compares with each connected USB device.
    /// </summary>
    public class PidVidPair
    {
        public string Manufacturer;
        public string Product;

        public PidVidPair(string man, string prod)
        {
            Manufacturer = man;
            Product = prod;
        }

        /// <summary>
        /// Case-insensitive on both fields, and both must match.
        /// </summary>
        public bool Matches(string man, string prod)
        {
            return man.ToLower().Equals(Manufacturer.ToLower()) && prod.ToLower().Equals(Product.ToLower());
        }

        /// <summary>
        /// Reads the PairsToString format, taking fields two at a time. For "A|B|C|D|" the split
        /// gives A, B, C, D and an empty last element; the loop stops at i &lt; 4, yielding (A,B)
        /// and (C,D). An odd field without a partner is dropped, and an empty string yields an
        /// empty list.
        /// </summary>
        public static List<PidVidPair> PairsFromString(string s)
        {
            List<PidVidPair> pairs = new List<PidVidPair>();

            string[] ss = s.Split(new char[] { '|' });
            for (int i = 0; i < ss.Length - 1; i += 2)
            {
                PidVidPair p = new PidVidPair(ss[i], ss[i + 1]);
                pairs.Add(p);
            }
            return pairs;
        }

        /// <summary>
        /// Writes each pair as manufacturer|product| with a trailing separator, so two pairs give
        /// A|B|C|D|, which PairsFromString reads back; a field containing | would split
        /// differently.
        /// </summary>
        public static string PairsToString(List<PidVidPair> pairs)
        {
            string r = "";
            foreach (PidVidPair p in pairs)
            {
                r += string.Format("{0}|{1}|", p.Manufacturer, p.Product);
            }
            return r;
        }
    
    }

    /// <summary>
    /// One port as offered to callers. PortName is the COM name and FriendlyName the text compared
    /// between scans. SerialName is the USB serial number or, for SetupAPI ports, the COM name
    /// again.
    /// </summary>
    public class CommPortName
    {
        protected string portName;
        protected string friendlyName;
        protected string serialName;
        protected object id;

        protected CommPortType portType;
        public string SerialName { get { return serialName; } }
        public string PortName { get { return portName; } }

        public string FriendlyName { get { return friendlyName; } }

        public object ID { get { return id; } }

        public CommPortType PortType { get { return portType; } }

        public CommPortName(CommPortType t, object i, string c, string f, string s)
        {
            portType = t;
            id = i;
            portName = c;
            friendlyName = f;
            serialName = s;
        }

        public CommPortName(CommPortType t, string c, string f, string s)
        {
            portType = t;
            id = null;
            portName = c;
            friendlyName = f;
            serialName = s;
        }

        /// <summary>
        /// Returns the friendly name, so list controls that call ToString show it.
        /// </summary>
        public override string ToString()
        {
            return friendlyName;
        }
    }

    public class CommsEventArgs : EventArgs
    {
        protected string message;
        public string Message { get { return message; } }
        public CommsEventArgs(string msg) { message = msg; }
    }

    public class ScannerEventArgs : EventArgs
    {
        protected CommPortName comPort;

        public CommPortName ComPort { get { return comPort; } }

        public ScannerEventArgs(CommPortName p)
        {
            comPort = p;
        }
    }

    public class ComPortScanner
    {
        public event EventHandler<ScannerEventArgs> PortAdded;
        public event EventHandler<ScannerEventArgs> PortRemoved;
        /// <summary>
        /// Ports found by the last completed scan; ScanForPorts changes this list in place, and
        /// AvailablePortNames exposes it directly.
        /// </summary>
        protected List<CommPortName> availablePortNames;

        public List<CommPortName> AvailablePortNames { get { return availablePortNames; } }

        public List<CommPortName> AvailableUSBPortNames { get { return availableUSBPortNames(); } }

        public int NumberUSBPorts { get { return numberUSBPorts(); } }

        protected System.Timers.Timer HardwareScanTimer;

        protected List<CommPortName> discoveredNames;

        /// <summary>
        /// Scans once synchronously, so AvailablePortNames is filled on return; no handler can be
        /// subscribed yet, so that first scan raises nothing outside. The timer is created stopped.
        /// </summary>
        public ComPortScanner()
        {
            availablePortNames = new List<CommPortName>();
            HardwareScanTimer = new System.Timers.Timer();
            HardwareScanTimer.Interval = 2000;
            HardwareScanTimer.Elapsed += HardwareScanTimer_Tick;
            ScanForPorts();
        }

        public void Stop()
        {
        }

        /// <summary>
        /// The timer is stopped during the scan so slow USB enumeration cannot overlap the next
        /// tick; the lock holds off a tick that ScanNow started meanwhile.
        /// </summary>
        private void HardwareScanTimer_Tick(object sender, ElapsedEventArgs e)
        {
            HardwareScanTimer.Stop();
            lock (HardwareScanTimer)
            {
                ScanForPorts();
            }
            HardwareScanTimer.Start();
        }

        // this is called on a timer.
        // we only fire events if there's a change in the present comports.
        public void ScanForPorts()
        {
            // Ports are matched by FriendlyName only, so a port whose name text changes is
            // reported as removed and re-added. Any exception, including one from an event
            // handler, is swallowed and ends that scan.
            try
            {
                List<CommPortName> current_names = GetPortNames();
                if (current_names != null)
                {
                    // added ports
                    List<ScannerEventArgs> added = new List<ScannerEventArgs>();
                    CommPortName p;
                    foreach (CommPortName c in current_names)
                    {
                        // Searching the list being added to means a duplicate FriendlyName within
                        // one scan is added only once.
                        p = availablePortNames.Find(listedPort => listedPort.FriendlyName.Equals(c.FriendlyName));
                        if (p == null)
                        {
                            // Added ports join the list before any PortAdded fires, so handlers
                            // already see them in AvailablePortNames.
                            availablePortNames.Add(c);
                            added.Add(new ScannerEventArgs(c));
                        }
                    }
                    foreach (var s in added)
                    {
                        if (PortAdded != null)
                            PortAdded(this, s);
                    }
                    // removed ports
                    List<CommPortName> removed = new List<CommPortName>();
                    {
                        CommPortName c;
                        // Removals are collected first because availablePortNames cannot be
                        // changed while this foreach walks it.
                        foreach (CommPortName p2 in availablePortNames)
                        {
                            c = current_names.Find(listedPort => listedPort.FriendlyName.Equals(p2.FriendlyName));
                            if (c == null)
                                removed.Add(p2);
                        }
                    }
                    foreach (CommPortName c in removed)
                    {
                        // Each port leaves the list before its PortRemoved handler runs.
                        availablePortNames.Remove(c);
                        if (PortRemoved != null)
                            PortRemoved(this, new ScannerEventArgs(c));
                    }
                }
            }
            catch (Exception)
            {
            }
        }



        /// <summary>
        /// Walks the USB tree depth first, recursing into hubs. A connected device matching a
        /// ScannableDeviceNames pair is looked up under the ftdibus registry key, and the port
        /// found is added as USB with friendly name "Product (port)". Any exception, such as a
        /// missing ftdibus key, skips that device.
        /// </summary>
        void ProcessHub(USB.USBHub Hub) {
            foreach (USB.USBPort Port in Hub.GetPorts())
            {
                if (Port.IsHub)
                {
                    USB.USBHub newHub = Port.GetHub();
                    ProcessHub(newHub);
                }
                else if (Port.IsDeviceConnected)
                {
                    USB.USBDevice device = Port.GetDevice();
                    if (ScannableDeviceNames != null)
                    {
                        foreach (PidVidPair pidVidPair in ScannableDeviceNames)
                        {
                            if (pidVidPair.Matches(device.Manufacturer, device.Product))
                            {
                                // {0:X4} writes four uppercase hex digits, so Vid 0x1A2, Pid 0x3C
                                // and serial ab12 give VID_01A2+PID_003C+AB12; key names are
                                // uppercased before the prefix test to match.
                                string subkey = string.Format("VID_{0:X4}+PID_{1:X4}+{2}", device.Vid, device.Pid, device.SerialNumber.ToUpper());
                                try
                                {
                                    Microsoft.Win32.RegistryKey subKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"system\currentcontrolset\enum\ftdibus", false);
                                    foreach (string key in subKey.GetSubKeyNames())
                                    {
                                        // StartsWith accepts further text after the serial in the
                                        // key name; the first subkey with a Device Parameters key
                                        // supplies PortName, and the break ends the search.
                                        if (key.ToUpper().StartsWith(subkey))
                                        {
                                            Microsoft.Win32.RegistryKey deviceRegistryKey = subKey.OpenSubKey(key + @"\0000\Device Parameters", false);
                                            if (deviceRegistryKey != null)
                                            {
                                                string port = deviceRegistryKey.GetValue("PortName").ToString();
                                                deviceRegistryKey.Close();
                                                discoveredNames.Add(new CommPortName(CommPortType.USB, port, string.Format("{0} ({1})", device.Product, port), device.SerialNumber));
                                                break;
                                            }
                                        }
                                    }
                                    subKey.Close();
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pairs ProcessHub looks for; while null, no USB device matches and only SetupAPI ports
        /// are found.
        /// </summary>
        List<PidVidPair> ScannableDeviceNames;

        /// <summary>
        /// Resets discoveredNames and fills it with USB matches through ProcessHub. It then appends
        /// every SetupAPI port as Rs232, with its COM name as both PortName and SerialName. A port
        /// can therefore appear once per source, under different friendly names.
        /// </summary>
        List<CommPortName> GetPortNames()
        {
            discoveredNames = new List<CommPortName>();

            foreach (USB.USBController HostController in USB.GetHostControllers())
            {
                USB.USBHub roothub = HostController.GetRootHub();
                ProcessHub(roothub);
            }
 
            List<PortInfo> ports;
            try
            {
                // Uses the unfiltered base enumerator, so every SetupAPI port device counts, not
                // only those SerialPort lists.
                ports = PortEnumerator.Ports();
            }
            catch (DllNotFoundException)
            {
                // No SetupAPI (not Windows): the ports the runtime lists, each named as its device.
                ports = new List<PortInfo>();
                foreach (string name in System.IO.Ports.SerialPort.GetPortNames())
                    ports.Add(new PortInfo(name, name));
            }
            foreach (var port in ports)
            {
                discoveredNames.Add(new CommPortName(CommPortType.Rs232, port.DevName, port.FriendlyName, port.DevName));
            }
            return discoveredNames;
        }


        protected int numberPorts(CommPortType t)
        {
            int n = 0;
            foreach (CommPortName c in availablePortNames)
            {
                if (c.PortType == t)
                    n++;
            }
            return n;
        }
        protected int numberUSBPorts()
        {
            return numberPorts(CommPortType.USB);
        }

        /// <summary>
        /// Compares against PortName ignoring case, so com3 matches COM3.
        /// </summary>
        public bool PortPresent(string name)
        {
            foreach (CommPortName p in availablePortNames)
            {
                if (p.PortName.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns a new list on each call, so callers may change it without touching
        /// availablePortNames; the CommPortName objects themselves are shared.
        /// </summary>
        protected List<CommPortName> filteredList(CommPortType t)
        {
            List<CommPortName> r = new List<CommPortName>();
            foreach (CommPortName c in availablePortNames)
            {
                if (c.PortType == t)
                {
                    r.Add(c);
                }
            }
            return r;
        }

        protected List<CommPortName> availableUSBPortNames()
        {
            return filteredList(CommPortType.USB);
        }

        protected List<CommPortName> availableRs232PortNames()
        {
            return filteredList(CommPortType.Rs232);
        }

        /// <summary>
        /// Stop then Start restarts the 2000 ms interval, so the scan runs one interval later, not
        /// at once; calling again before then postpones it again.
        /// </summary>
        public void ScanNow()
        {
            HardwareScanTimer.Stop();
            HardwareScanTimer.Start();
        }


    }
}
