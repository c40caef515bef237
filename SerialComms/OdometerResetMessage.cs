/*
 * Sends an odometer reset as a header-only command; the inherited Encode gives no payload.
 */
namespace SerialComms
{
    public class OdometerResetMessage : SerialMessage
    {
        public OdometerResetMessage() : base()
        {
            MsgType = SerialEncDec.TEcuMessageType.ResetOdometer;
        }
    }
}
