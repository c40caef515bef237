using System;
using System.IO;
using SerialComms;
using Xunit;
using Zenretia.Dashboarder;

namespace Tests
{
    /// <summary>
    /// Update Dashboard Software against the dashboard stand-in, past the file and confirmation
    /// dialogs of Bootloader.Begin.
    /// </summary>
    [Collection("Config")]
    public class BootloaderTests
    {
        /// <summary>
        /// The stand-in keeps a firmware that fits its 128 KB in the state file "firmware"; for a
        /// longer one it does not acknowledge the length, which ends the update.
        /// </summary>
        [Theory]
        [InlineData(50, "The dashboard software was updated.")]
        [InlineData(128 * 1024 + 1, "The dashboard did not acknowledge byte 4 of 131077; the update was stopped.")]
        public void UpdateLeavesTheFileWithTheDashOrStopsWhenNotAcknowledged(int size, string message)
        {
            string state = Path.Combine(Path.GetTempPath(), "dash-" + Guid.NewGuid().ToString("N"));
            string file = state + ".bin";
            byte[] firmware = new byte[size];
            new Random(size).NextBytes(firmware);
            File.WriteAllBytes(file, firmware);
            bool answered = false;
            EventHandler<SerialMessageEventArgs> seen = (s, e) => answered = true;
            try
            {
                using (StandIn dash = new StandIn(state))
                {
                    CommsManager.Open(dash.Port);
                    Assert.True(DeviceLinkTests.Pump(() => CommsManager.IsOpen));

                    Assert.Equal(message, new Bootloader().Update(file));

                    // Byte mode is left: the polls are answered again.
                    CommsManager.Received += seen;
                    Assert.True(DeviceLinkTests.Pump(() => answered, 3000));
                }
                string kept = Path.Combine(state, "firmware");
                if (size <= 128 * 1024)
                    Assert.Equal(firmware, File.ReadAllBytes(kept));
                else
                    Assert.False(File.Exists(kept));
            }
            finally
            {
                CommsManager.Received -= seen;
                File.Delete(file);
                Directory.Delete(state, true);
            }
        }
    }
}
