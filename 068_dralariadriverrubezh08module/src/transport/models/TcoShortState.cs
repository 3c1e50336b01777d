/*
 * Decodes a six-byte TCO short state made of three 16-bit words.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

public readonly record struct TcoShortState
{
    internal ushort AlarmMsgCode
    {
        get;
        private init;
    }

    internal ushort HwState
    {
        get;
        private init;
    }

    internal bool ReadyForRestore
    {
        get;
        private init;
    }

    /// <summary>
    /// Any length other than 6 fails; ReadyForRestore is true only when the last word equals
    /// exactly 1, so 2 gives false.
    /// </summary>
    internal static bool TryParse(byte[] data, out TcoShortState result)
    {
        if (data.Length != 6)
        {
            result = default;
            return false;
        }

        // Wire order is HwState, AlarmMsgCode, then the restore flag, unlike the declaration
        // order.
        result = new TcoShortState
        {
            HwState          = RubezhBitConverter.ToUInt16(data, 0),
            AlarmMsgCode     = RubezhBitConverter.ToUInt16(data, 2),
            ReadyForRestore  = RubezhBitConverter.ToUInt16(data, 4) == 1
        };
        return true;
    }
}
