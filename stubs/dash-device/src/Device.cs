// Stand-in for the dashboard (device side of the serial link): request dispatch.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using SerialComms;

namespace DashDevice
{
    /// <summary>
    /// Marks a Device method that answers one request type. The method takes the Request and
    /// returns the reply payload, or null to send no reply. A new feature group adds a file with
    /// its own partial class Device and marked methods; nothing else needs changing.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class HandlesAttribute : Attribute
    {
        public SerialEncDec.TEcuMessageType Type;

        public HandlesAttribute(SerialEncDec.TEcuMessageType type)
        {
            Type = type;
        }
    }

    /// <summary>
    /// Marks a Device method without arguments that runs when the device starts and again on
    /// Reset: it loads the feature's state from StateDir and resets what a restart resets.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class OnStartAttribute : Attribute
    {
    }

    /// <summary>
    /// Little-endian reply payload, as SerialMessage reads it.
    /// </summary>
    public class Reply
    {
        MemoryStream stream = new MemoryStream();
        BinaryWriter writer;

        public Reply()
        {
            writer = new BinaryWriter(stream);
        }

        public Reply Byte(int b) { writer.Write((byte)b); return this; }
        public Reply Word(int w) { writer.Write((ushort)w); return this; }
        public Reply Int(uint i) { writer.Write(i); return this; }
        public Reply Float(float f) { writer.Write(f); return this; }
        public Reply Bytes(byte[] b) { writer.Write(b); return this; }

        public byte[] ToArray()
        {
            writer.Flush();
            return stream.ToArray();
        }
    }

    /// <summary>
    /// The dashboard's state and its answers. Each feature group lives in its own file
    /// (Device.*.cs); the state it keeps across restarts goes into files under StateDir.
    /// </summary>
    public partial class Device
    {
        /// <summary>
        /// Version reported by Version requests: major, minor, release.
        /// </summary>
        public byte[] Version = { 2, 0, 0 };

        public string StateDir;

        /// <summary>
        /// Status requests are logged only when set; they come several times a second.
        /// </summary>
        public bool Verbose;

        public TextWriter Log = Console.Out;

        Dictionary<SerialEncDec.TEcuMessageType, Func<Request, byte[]>> handlers = new Dictionary<SerialEncDec.TEcuMessageType, Func<Request, byte[]>>();

        List<Action> starters = new List<Action>();

        public Device(string stateDir)
        {
            StateDir = stateDir;
            Directory.CreateDirectory(StateDir);
            foreach (MethodInfo m in GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                foreach (HandlesAttribute h in m.GetCustomAttributes(typeof(HandlesAttribute), false))
                    handlers[h.Type] = (Func<Request, byte[]>)Delegate.CreateDelegate(typeof(Func<Request, byte[]>), this, m);
                if (m.IsDefined(typeof(OnStartAttribute), false))
                    starters.Add((Action)Delegate.CreateDelegate(typeof(Action), this, m));
            }
            Restart();
        }


        /// <summary>
        /// What the dashboard does at power-up; Reset does it again.
        /// </summary>
        public void Restart()
        {
            foreach (Action start in starters)
                start();
        }

        public string StatePath(string name)
        {
            return Path.Combine(StateDir, name);
        }

        /// <summary>
        /// The complete reply frame for a request, or null when the device does not answer it.
        /// </summary>
        public byte[] Answer(Request request)
        {
            Func<Request, byte[]> handler;
            if (!handlers.TryGetValue(request.Type, out handler))
            {
                Say("{0}: not handled, no reply", request.Type);
                return null;
            }
            byte[] payload;
            lock (this)
            {
                payload = handler(request);
            }
            return payload == null ? null : Framing.Encode(request.Type, payload);
        }

        public void Say(string format, params object[] args)
        {
            lock (Log)
            {
                Log.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + string.Format(format, args));
                Log.Flush();
            }
        }

        /// <summary>
        /// Written beside the old file and renamed over it, so a stand-in stopped mid-write keeps
        /// the previous state.
        /// </summary>
        public void SaveState(string name, byte[] data)
        {
            string path = StatePath(name);
            if (data == null)
            {
                File.Delete(path);
                return;
            }
            File.WriteAllBytes(path + ".new", data);
            if (File.Exists(path))
                File.Delete(path);
            File.Move(path + ".new", path);
        }

        public byte[] LoadState(string name)
        {
            string path = StatePath(name);
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }
    }
}
