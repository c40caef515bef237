// Stand-in for the dashboard (device side of the serial link): the program that ./run starts.
using System;
using System.IO;

namespace DashDevice
{
    /// <summary>
    /// DashDevice.exe DEVICE [--version X.Y.Z] [--state DIR] [--lap SECONDS] [--verbose]
    /// DEVICE is the device's end of the link (a pty; ./run makes it with socat). Each request read
    /// from it is answered at once; nothing is sent unasked. Runs until killed.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string device = null, state = "state";
            byte[] version = { 2, 0, 0 };
            bool verbose = false;
            double lap = 60;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--version":
                        string[] parts = args[++i].Split('.');
                        for (int p = 0; p < 3; p++)
                            version[p] = p < parts.Length ? byte.Parse(parts[p]) : (byte)0;
                        break;
                    case "--state":
                        state = args[++i];
                        break;
                    case "--lap":
                        lap = double.Parse(args[++i], System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case "--verbose":
                        verbose = true;
                        break;
                    default:
                        device = args[i];
                        break;
                }
            }
            if (device == null)
            {
                Console.Error.WriteLine("usage: DashDevice.exe DEVICE [--version X.Y.Z] [--state DIR] [--lap SECONDS] [--verbose]");
                return 2;
            }

            Device dash = new Device(state) { Version = version, Verbose = verbose, LapSeconds = lap };
            using (FileStream port = new FileStream(device, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1))
            {
                dash.Say("Dashboard stand-in v{0}.{1}.{2} on {3}, state in {4}", version[0], version[1], version[2], device, Path.GetFullPath(state));
                Framing framing = new Framing();
                byte[] buffer = new byte[512];
                int n;
                while ((n = port.Read(buffer, 0, buffer.Length)) > 0)
                {
                    for (int i = 0; i < n; i++)
                    {
                        byte[] reply;
                        if (dash.ByteMode != null)
                            reply = dash.ByteMode(buffer[i]);
                        else
                        {
                            Request request = framing.Add(buffer[i]);
                            if (request == null)
                                continue;
                            reply = dash.Answer(request);
                        }
                        if (reply != null)
                        {
                            port.Write(reply, 0, reply.Length);
                            port.Flush();
                        }
                    }
                }
            }
            return 0;
        }
    }
}
