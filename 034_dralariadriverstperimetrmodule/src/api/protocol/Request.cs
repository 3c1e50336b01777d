/*
 * Request<T> ties each command to its reply type T and builds its frame. ToCommandByteArray writes
 * the head byte, device address, length and command, each word high byte first, then lets setData
 * fill the payload from offset 6. It then computes the CRC and stores it in the last two bytes.
 * GetResponse(data) parses a reply into a new T and returns null when parsing fails.
 */
using System;
using dralaria.driver.st_perimetr.module.api.enums;

namespace dralaria.driver.st_perimetr.module.api.protocol
{
    abstract class Request : Package
    {
        internal abstract byte[] ToCommandByteArray();
        internal abstract Response GetResponse();
    }
    abstract class Request<T> : Request where T : Response, new()
    {
        protected virtual void setData(byte[] array) { }
        internal override byte[] ToCommandByteArray()
        {
            byte[] ret = new byte[Length];
            ret[0] = HeadByte;
            ret[1] = AddressDevice;
            ret[2] = Convert.ToByte(Length >> 8);
            ret[3] = Convert.ToByte(Length & 0xFF);
            ret[4] = Convert.ToByte(Command >> 8);
            ret[5] = Convert.ToByte(Command & 0xFF);
            // setData runs before the CRC so that the checksum covers the payload bytes.
            setData(ret);
            Crc = CalculateCRC16(ret);
            ret[Length - 2] = Convert.ToByte(Crc >> 8);
            ret[Length - 1] = Convert.ToByte(Crc & 0xFF);
            return ret;
        }

        internal override T GetResponse()
        {
            // This overload only creates an empty T and does no parsing.
            return new T();
        }
        internal T GetResponse(byte[] data)
        {
            var ret = new T();
            if (ret.Parse(data))
                return ret;
            return null;
        }
    }
}
