/*
 * Parses a parameter-read reply. It needs a valid base frame of at least 10 bytes, reads the loop
 * number and the parameter id, and copies the rest into Parameters for subclasses.
 */
using System;

namespace dralaria.driver.st_perimetr.module.api.protocol
{
    class AnsParametersRead : Response
    {
        private ushort _numberLoopAlarm;
        private byte _parameter;
        protected byte[] Parameters;
        internal override bool Parse(byte[] message)
        {
            if (base.Parse(message) && message.Length >= 10)
            {
                // The copy takes the buffer length minus 10 bytes, starting at offset 9; a 16-byte
                // buffer gives 6 bytes, offsets 9 to 14.
                Parameters = new byte[message.Length - 10];
                _numberLoopAlarm = GetUshort(message, 6);
                _parameter = message[8];
                Array.Copy(message, 9, Parameters, 0, Parameters.Length);
                return true;
            }
            return false;
        }
    }
}
