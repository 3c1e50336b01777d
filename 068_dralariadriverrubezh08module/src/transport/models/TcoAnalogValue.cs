/*
 * Decodes a three-byte TCO analog reading: a type byte followed by a 16-bit analog state.
 */
using System.Diagnostics.CodeAnalysis;
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

public readonly record struct TcoAnalogValue
{
    internal Protocol.TCOTypes TcoType
    {
        get;
        private init;
    }

    internal ushort AnalogState
    {
        get;
        private init;
    }

    internal static bool TryParse(byte[] data, out TcoAnalogValue result)
    {
        // Rejects any length other than 3 and any type byte not defined in TCOTypes, leaving
        // result at default.
        if (data.Length != 3 || !Enum.IsDefined(typeof(Protocol.TCOTypes), data[0]))
        {
            result = default;
            return false;
        }

        result = new TcoAnalogValue
        {
            TcoType     = (Protocol.TCOTypes)data[0],
            AnalogState = RubezhBitConverter.ToUInt16(data, 1)
        };
        return true;
    }
}
