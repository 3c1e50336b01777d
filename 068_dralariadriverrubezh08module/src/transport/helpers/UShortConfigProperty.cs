/*
 * Converts a two-byte unsigned field between raw bytes and text.
 */
using System;

namespace dralaria.driver.rubezh_08.module.transport.helpers;

internal class UShortConfigProperty : ConfigProperty
{
    public UShortConfigProperty(int startByte) : base(startByte)
    {
    }

    public override object Unpack(byte[] raw)
    {
        return RubezhBitConverter.ToUInt16(raw, StartByte);
    }

    public override byte[] Pack(string value)
    {
        // Null or empty text packs as two zero bytes. A value such as 70000 exceeds the ushort
        // range, so ushort.Parse throws OverflowException.
        if (string.IsNullOrEmpty(value))
        {
            return BitConverter.GetBytes((ushort) 0);
        }

        return BitConverter.GetBytes(ushort.Parse(value));
    }
}
