// Stand-in for the USB device enumeration library (Windows host controllers, hubs and ports).
// There is no Windows device tree here: it finds no USB host controllers, so ComPortScanner
// walks no hubs.
using System.Collections.Generic;

public static class USB
{
    public static List<USBController> GetHostControllers()
    {
        return new List<USBController>();
    }

    public class USBController
    {
        public USBHub GetRootHub()
        {
            return new USBHub();
        }
    }

    public class USBHub
    {
        public List<USBPort> GetPorts()
        {
            return new List<USBPort>();
        }
    }

    public class USBPort
    {
        public bool IsHub { get; set; }
        public bool IsDeviceConnected { get; set; }

        public USBHub GetHub()
        {
            return new USBHub();
        }

        public USBDevice GetDevice()
        {
            return new USBDevice();
        }
    }

    public class USBDevice
    {
        public string Manufacturer { get; set; }
        public string Product { get; set; }
        public string SerialNumber { get; set; }
        public int Vid { get; set; }
        public int Pid { get; set; }
    }
}
