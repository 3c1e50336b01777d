/*
 * Converts an eight-byte unsigned field between raw bytes and text.
 */
using System;

namespace dralaria.driver.rubezh_08.module.transport.helpers;

internal class ULongConfigProperty : ConfigProperty
{
    public ULongConfigProperty(int startByte) : base(startByte)
    {
    }

    public override object Unpack(byte[] raw)
    {
        return RubezhBitConverter.ToUInt64(raw, StartByte);
    }

    public override byte[] Pack(string value)
    {
        // Null or empty text packs as eight zero bytes. Non-numeric text, or a value outside the
        // ulong range, makes ulong.Parse throw.
        if (string.IsNullOrEmpty(value))
        {
            return BitConverter.GetBytes(0ul);
        }

        return BitConverter.GetBytes(ulong.Parse(value));
    }
}
