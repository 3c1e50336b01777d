/*
 * Converts a four-byte float field to and from its text form.
 */
using System;

namespace dralaria.driver.rubezh_08.module.transport.helpers;

internal class FloatConfigProperty : ConfigProperty
{
    public FloatConfigProperty(int startByte) : base(startByte)
    {
    }

    public override string Unpack(byte[] raw)
    {
        // The "R" round-trip format keeps enough digits that parsing the string returns the same
        // float, so 0.1f stays "0.1".
        return RubezhBitConverter.ToSingle(raw, StartByte).ToString("R");
    }

    public override byte[] Pack(string value)
    {
        // Null or empty text packs as 0f instead of throwing. Other text is parsed with the
        // current culture.
        if (string.IsNullOrEmpty(value))
        {
            return BitConverter.GetBytes(0f);
        }

        return BitConverter.GetBytes(float.Parse(value));
    }
}
