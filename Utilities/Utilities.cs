using System;
using System.Drawing;
using System.Reflection;

namespace Utilities
{
    /// <summary>
    /// Helpers shared by the configuration library, the serial comms and both programs.
    /// </summary>
    public static class Utilities
    {
        public enum SpecialFolder
        {
            MyDocuments
        }

        public static string GetSpecialPath(SpecialFolder folder)
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        }

        /// <summary>
        /// The PC software's version, as shown to the user.
        /// </summary>
        public static string FindVersion()
        {
            Version v = typeof(Utilities).Assembly.GetName().Version;
            return String.Format("{0}.{1}.{2}", v.Major, v.Minor, v.Build);
        }

        /// <summary>
        /// The PC software's version packed into 4 bytes (major, minor, build, revision), as
        /// written into the device image.
        /// </summary>
        public static uint FindVersionNumber()
        {
            Version v = typeof(Utilities).Assembly.GetName().Version;
            return (uint)(((v.Major & 0xFF) << 24) | ((v.Minor & 0xFF) << 16) | ((v.Build & 0xFF) << 8) | (v.Revision & 0xFF));
        }

        /// <summary>
        /// The dash holds colours with red and blue the other way round; swapping them twice
        /// gives back the colour, so the same call serves writing and reading.
        /// </summary>
        public static Color ReverseColourBitOrder(Color colour)
        {
            return Color.FromArgb(colour.A, colour.B, colour.G, colour.R);
        }

        /// <summary>
        /// Rounds to the channel's decimal places; a negative number rounds to tens (-1),
        /// hundreds (-2) and so on.
        /// </summary>
        public static float roundedValue(float value, int decimalPlaces)
        {
            if (decimalPlaces < 0)
            {
                double step = Math.Pow(10, -decimalPlaces);
                return (float)(Math.Round(value / step, MidpointRounding.AwayFromZero) * step);
            }
            return (float)Math.Round(value, Math.Min(15, decimalPlaces), MidpointRounding.AwayFromZero);
        }
    }
}
