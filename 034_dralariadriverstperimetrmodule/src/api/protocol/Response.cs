using System;

namespace dralaria.driver.st_perimetr.module.api.protocol
{
    /// <summary>
    /// Base reply parser: finds the frame and checks length and CRC before subclasses read fields.
    /// </summary>
    abstract class Response : Package
    {
        protected const int HeadSize = 8;

        internal virtual bool Parse(byte[] message)
        {
            // The first 0x10 byte is taken as the frame start; any leading bytes are skipped.
            var index = Array.FindIndex(message, (c => c == HeadByte));
            if (index >= 0)
            {
                if ((index + HeadSize) <= message.Length)
                {
                    Length = GetUshort(message, (index + 2));
                    Command = GetUshort(message, (index + 4));
                    if ((Length >= HeadSize) && ((index + Length) <= message.Length))
                    {
                        // Shifts the frame to offset 0 in place so subclass offsets are absolute.
                        // The caller's array is changed, and bytes after the frame remain.
                        Array.Copy(message, index, message, 0, Length);
                        // The CRC check runs over a copy of the frame only, so trailing bytes
                        // beyond Length do not affect where the CRC is read.
                        var frame = new byte[Length];
                        Array.Copy(message, 0, frame, 0, Length);
                        return CheckCRC16(frame);
                    }
                }
            }
            return false;
        }
    }
}
