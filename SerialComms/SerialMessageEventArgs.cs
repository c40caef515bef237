/*
 * Carries one decoded SerialMessage to SerialEncDec.Message and CommsManager.Received handlers.
 */
using System;

namespace SerialComms
{
    public class SerialMessageEventArgs : EventArgs
    {
        public SerialMessage Message;
        public SerialMessageEventArgs(SerialMessage m)
        {
            Message = m;
        }
    }
}
