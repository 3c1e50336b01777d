/*
 * Converts a four-byte unsigned field between raw bytes and text.
 */
using System;

namespace dralaria.driver.rubezh_08.module.transport.helpers;

internal class UIntConfigProperty : ConfigProperty
{
    public UIntConfigProperty(int startByte) : base(startByte)
    {
    }

    public override object Unpack(byte[] raw)
    {
        return RubezhBitConverter.ToUInt32(raw, StartByte);
    }

    public override byte[] Pack(string value)
    {
        // Null or empty text packs as four zero bytes. Non-numeric or negative text makes
        // uint.Parse throw.
        if (string.IsNullOrEmpty(value))
        {
            return BitConverter.GetBytes(0u);
        }

        return BitConverter.GetBytes(uint.Parse(value));
    }
}
