/*
 * Converts an unsigned integer held in a six-byte field to and from text.
 */
using System;

namespace dralaria.driver.rubezh_08.module.transport.helpers;

internal class SixBytesConfigProperty : ConfigProperty
{
    public SixBytesConfigProperty(int startByte) : base(startByte)
    {
    }

    public override object Unpack(byte[] raw)
    {
        return RubezhBitConverter.ToSixBytes(raw, StartByte);
    }

    public override byte[] Pack(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            // The slice keeps the first six of the eight bytes that BitConverter returns. On a
            // little-endian host these are the low-order bytes, so 1 packs as 01 00 00 00 00 00
            // and any bits above 48 are dropped.
            return BitConverter.GetBytes(0L)[..6];
        }

        return BitConverter.GetBytes(ulong.Parse(value))[..6];
    }
}
