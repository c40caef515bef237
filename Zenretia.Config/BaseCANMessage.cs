namespace Zenretia.Config
{
    /// <summary>
    /// A received CAN frame as CANDefinition.Process reads it: the data bytes and how many of them
    /// the frame carries.
    /// </summary>
    public class BaseCANMessage
    {
        public int DataLength { get; set; }
        public byte[] Data { get; set; }

        public BaseCANMessage(byte[] data)
        {
            Data = data;
            DataLength = data.Length;
        }
    }
}
