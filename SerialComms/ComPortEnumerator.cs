/*
 * Lists the system's port devices through the Windows SetupAPI, pairing each device's registry
 * PortName with its friendly name or, failing that, its device description. The base constructor
 * does all the work. Setup turns the class name "Ports" into a set of present devices, and
 * GetDeviceName is called with indices 0, 1, 2 and so on until it returns null. Each result passes
 * through the virtual Filter, and the set is destroyed afterwards. Both static Ports methods build
 * a fresh enumerator per call, so each call re-reads the system; COMPortEnumerator keeps only
 * names the .NET SerialPort class also reports.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text; //StringBuilder


namespace SerialComms
{
    /// <summary>
    /// Names for one port: DevName holds the registry PortName value, and FriendlyName holds the
    /// SetupAPI friendly name or device description.
    /// </summary>
    public class PortInfo
    {
        public readonly string DevName;
        public readonly string FriendlyName;

        internal PortInfo(string devName, string friendlyName)
        {
            DevName = devName;
            FriendlyName = friendlyName;
        }
    }

    public class PortEnumerator
    {
        /// <summary>
        /// Filled once by the constructor; PortList hands out this same list, not a copy.
        /// </summary>
        private List<PortInfo> ports = new List<PortInfo>();

        const int DIGCF_PRESENT = 0x00000002;
        const int MAX_DEV_LEN = 1000;
        const int SPDRP_SERVICE = (0x00000004);
        const int SPDRP_FRIENDLYNAME = (0x0000000C);
        const int SPDRP_DEVICEDESC = (0x00000000);
        const int DICS_FLAG_GLOBAL = (0x00000001);
        const int DIREG_DEV = (0x00000001);
        const int KEY_READ = (0x20019);


        /// <summary>
        /// Declared as a class, so P/Invoke passes it to the native calls as a pointer to the
        /// record.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SP_DEVINFO_DATA
        {
            public int cbSize;
            public Guid ClassGuid;
            public int DevInst; // DEVINST = DWORD
            public UInt64 Reserved;
        };

        /// <summary>
        /// ReqSize receives how many GUIDs the class has; guids must be the first element of an
        /// array at least ClassNameSize long.
        /// </summary>
        [DllImport("setupapi.dll", EntryPoint = "SetupDiClassGuidsFromNameA")]
        public static extern bool SetupDiClassGuidsFromNameA(string ClassN, ref Guid guids,
                                                            UInt32 ClassNameSize,
                                                            ref UInt32 ReqSize);
        [DllImport("setupapi.dll", EntryPoint = "SetupDiGetClassDevsA")]
        public static extern IntPtr SetupDiGetClassDevsA(ref Guid ClassGuid, UInt32 Enumerator,
                                                            IntPtr hwndParent, UInt32 Flags);
        [DllImport("setupapi.dll", EntryPoint = "SetupDiEnumDeviceInfo")]
        public static extern bool SetupDiEnumDeviceInfo(IntPtr DeviceInfoSet, UInt32 MemberIndex,
                                                        SP_DEVINFO_DATA DeviceInfoData);
        [DllImport("setupapi.dll", EntryPoint = "SetupDiDestroyDeviceInfoList")]
        public static extern bool SetupDiDestroyDeviceInfoList(IntPtr DeviceInfoSet);
        [DllImport("setupapi.dll", EntryPoint = "SetupDiGetDeviceRegistryPropertyA")]
        public static extern bool SetupDiGetDeviceRegistryPropertyA(IntPtr DeviceInfoSet,
                                                                    SP_DEVINFO_DATA DeviceInfoData,
                                                                    UInt32 Property,
                                                                    UInt32 PropertyRegDataType,
                                                                    StringBuilder PropertyBuffer,
                                                                    UInt32 PropertyBufferSize,
                                                                    IntPtr RequiredSize);

        [DllImport("Setupapi", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr SetupDiOpenDevRegKey(IntPtr hDeviceInfoSet, SP_DEVINFO_DATA deviceInfoData, Int32 scope, Int32 hwProfile, Int32 parameterRegistryValueKind, Int32 samDesired);

        /// <summary>
        /// lpcbData passes the buffer size in and receives the size of the value read.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern Int32 RegQueryValueEx(IntPtr hKey, string lpValueName, Int32 lpReserved, out UInt32 lpType, StringBuilder lpData, ref UInt32 lpcbData);
        [DllImport("advapi32.dll", SetLastError = true)]
        static extern int RegCloseKey(IntPtr hKey);


        /// <summary>
        /// Enumerates all ports present in the system, except for those that are filtered-out by a derived
        /// class using its Filter() method.
        /// </summary>
        public static List<PortInfo> Ports()
        {
            return new PortEnumerator().PortList;
        }

        protected List<PortInfo> PortList
        {
            get { return ports; }
        }

        /// <summary>
        /// Called once per found port during base construction; returning false leaves that port
        /// out, and the base keeps every port.
        /// </summary>
        protected virtual bool Filter(PortInfo toAdd)
        {
            return true; // unfiltered
        }

        /// <summary>
        /// The handle value -1 that SetupDiGetClassDevsA and SetupDiOpenDevRegKey return on
        /// failure.
        /// </summary>
        static IntPtr invalid = new IntPtr(-1);


        /// <summary>
        /// Protected, so enumeration happens only through the static Ports methods or a derived
        /// class; Filter runs before any derived constructor body, so an override can rely only on
        /// field initializers.
        /// </summary>
        protected PortEnumerator()
        {
            IntPtr info = Setup("Ports");
            if (info != invalid)
            {
                uint index = 0;
                PortInfo port;
                // Stops at the first index for which GetDeviceName returns null, including nulls
                // from a failed name or PortName read.
                while ((port = GetDeviceName(info, index)) != null)
                {
                    if (Filter(port))
                        ports.Add(port);
                    ++index;
                }
                // Reached only when Setup returned a valid set, after the loop has finished with
                // the handle.
                SetupDiDestroyDeviceInfoList(info);
            }
        }

        /// <summary>
        /// The first call, with size 0, reports in size how many GUIDs the class has; if it failed
        /// for want of room, an array of that size is made and the call repeated. For a class with
        /// one GUID, size comes back as 1 and the second call fills guids[0]. Only the first GUID
        /// goes to SetupDiGetClassDevsA, limited by DIGCF_PRESENT to attached devices. Returns
        /// invalid when the class has no GUID.
        /// </summary>
        private IntPtr Setup(string ClassName)
        {
            UInt32 size = 0;
            Guid[] guids = new Guid[1];
            bool result = SetupDiClassGuidsFromNameA(ClassName, ref guids[0], size, ref size);
            if (size == 0)
                return invalid;
            if (!result)
            {
                guids = new Guid[size];
                result = SetupDiClassGuidsFromNameA(ClassName, ref guids[0], size, ref size);
                if (!result || size == 0)
                    return invalid;
            }
            return SetupDiGetClassDevsA(ref guids[0], 0, IntPtr.Zero, DIGCF_PRESENT);
        }

        /// <summary>
        /// Returns the PortName and display name of the device at DeviceIndex, or null when the
        /// index is past the end or either name cannot be read.
        /// </summary>
        private PortInfo GetDeviceName(IntPtr NewDeviceInfoSet, UInt32 DeviceIndex)
        {

            SP_DEVINFO_DATA DeviceInfoData = new SP_DEVINFO_DATA();
            DeviceInfoData.cbSize = 28;
            DeviceInfoData.DevInst = 0;
            DeviceInfoData.ClassGuid = Guid.Empty;
            DeviceInfoData.Reserved = 0;
            bool bo = SetupDiEnumDeviceInfo(NewDeviceInfoSet, DeviceIndex, DeviceInfoData);

            if (!bo)
                return null;

            // Shared by both property reads: the device description is written here only when the
            // friendly-name read fails.
            StringBuilder PropertyResultBuf = new StringBuilder();
            PropertyResultBuf.Capacity = MAX_DEV_LEN;
            PropertyResultBuf.Length = 0;

            if (!SetupDiGetDeviceRegistryPropertyA(NewDeviceInfoSet, DeviceInfoData,
                                                        SPDRP_FRIENDLYNAME, 0, PropertyResultBuf, MAX_DEV_LEN,
                                                        IntPtr.Zero))
            {
                // Look for plain old desc...
                bo = SetupDiGetDeviceRegistryPropertyA(NewDeviceInfoSet, DeviceInfoData,
                                            SPDRP_DEVICEDESC, 0, PropertyResultBuf, MAX_DEV_LEN,
                                            IntPtr.Zero);
                if (!bo)
                    return null; ;

            }

            // Opens the device's hardware registry key read-only; its PortName value becomes
            // DevName.
            IntPtr hDeviceRegistryKey = SetupDiOpenDevRegKey(NewDeviceInfoSet,
                                                             DeviceInfoData, DICS_FLAG_GLOBAL, 0, DIREG_DEV, KEY_READ);
            if (hDeviceRegistryKey != invalid)
            {
                StringBuilder lpValue = new StringBuilder();
                int ret;
                try
                {
                    // 255 is both the StringBuilder capacity and the size handed to the query;
                    // nSize comes back holding the size of the value.
                    UInt32 nSize = 255;
                    lpValue.Capacity = (int)nSize;
                    UInt32 lpType;
                    ret = RegQueryValueEx(hDeviceRegistryKey, "PortName",
                                                        0, out lpType, lpValue, ref nSize);
                    // A missing PortName yields null, which also ends the enumeration loop; the
                    // finally block still closes the key.
                    if (ret != 0)
                        return null;
                }
                finally
                {
                    RegCloseKey(hDeviceRegistryKey);
                }
                return new PortInfo(lpValue.ToString(), PropertyResultBuf.ToString());
            }
            else
                return null;
        } // GetDeviceName
    }


    public class COMPortEnumerator : PortEnumerator
    {
        /// <summary>
        /// C# runs this initializer before the base constructor, so the list exists when that
        /// constructor calls Filter.
        /// </summary>
        List<string> comPortNames = new List<string>(System.IO.Ports.SerialPort.GetPortNames() );

        /// <summary>
        /// Keeps a port only when its PortName equals, case-sensitively, a name from
        /// SerialPort.GetPortNames; a device with PortName COM3 stays only if COM3 is listed.
        /// </summary>
        protected override bool Filter(PortInfo toAdd)
        {
            return comPortNames.Contains(toAdd.DevName);
        }

        /// <summary>
        /// Enumerates serial ports present in the system
        /// </summary>
        static public List<PortInfo> Ports()
        {
            return new COMPortEnumerator().PortList;
        }
    }
}
