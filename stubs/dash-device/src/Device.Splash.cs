// Stand-in for the dashboard (device side of the serial link): the splash screen.
using System;
using SerialComms;

namespace DashDevice
{
    /// <summary>
    /// WriteSplash chunks are kept at their location in the splash image, which is kept in the
    /// state file "splash"; a chunk of no data at location 0 starts a new image. ClearSplash
    /// removes it.
    /// </summary>
    public partial class Device
    {
        public byte[] Splash;

        [OnStart]
        void LoadSplash()
        {
            Splash = LoadState("splash");
        }

        [Handles(SerialEncDec.TEcuMessageType.WriteSplash)]
        byte[] WriteSplash(Request request)
        {
            int start = request.ReadWord();
            int length = request.ReadWord();
            byte[] data = request.ReadRest();
            int n = Math.Min(length, data.Length);
            if (start == 0 && n == 0)
            {
                Splash = new byte[0];
                Say("WriteSplash: new image");
            }
            else
            {
                if (Splash == null)
                    Splash = new byte[0];
                if (Splash.Length < start + n)
                    Array.Resize(ref Splash, start + n);
                Array.Copy(data, 0, Splash, start, n);
                Say("WriteSplash {0} bytes at {1}", n, start);
            }
            SaveState("splash", Splash);
            return new Reply().Word(start).Word(n).ToArray();
        }

        [Handles(SerialEncDec.TEcuMessageType.ClearSplash)]
        byte[] ClearSplash(Request request)
        {
            Splash = null;
            SaveState("splash", null);
            Say("ClearSplash");
            return new byte[0];
        }
    }
}
