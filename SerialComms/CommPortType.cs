namespace SerialComms
{
    /// <summary>
    /// Comm port type
    /// </summary>
    public enum CommPortType
    {
        /// <summary>
        /// RS232 port type
        /// </summary>
        Rs232,
        /// <summary>
        /// USB port type
        /// </summary>
        USB,
    }
}
