// Stand-in for the dashboard (device side of the serial link): version, reset, odometer reset.
using SerialComms;

namespace DashDevice
{
    public partial class Device
    {
        [Handles(SerialEncDec.TEcuMessageType.Version)]
        byte[] VersionRequest(Request request)
        {
            Say("Version: {0}.{1}.{2}", Version[0], Version[1], Version[2]);
            return new Reply().Byte(Version[0]).Byte(Version[1]).Byte(Version[2]).ToArray();
        }

        /// <summary>
        /// Answers, then starts again as at power-up: the EEPROM holds the flashed configuration
        /// again, the simulation and the trip start from zero.
        /// </summary>
        [Handles(SerialEncDec.TEcuMessageType.Reset)]
        byte[] Reset(Request request)
        {
            Say("Reset");
            SaveOdometer();
            Restart();
            return new byte[0];
        }

        [Handles(SerialEncDec.TEcuMessageType.ResetOdometer)]
        byte[] ResetOdometer(Request request)
        {
            Odometer = 0;
            SaveOdometer();
            Say("ResetOdometer");
            return new byte[0];
        }
    }
}
