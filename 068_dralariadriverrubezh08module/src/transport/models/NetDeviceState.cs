/*
 * Decodes a fixed 14-byte network device status payload into flags and counters. TryParse takes
 * six flags from bits 1 to 6 of byte 0, the lost counter from byte 1 and the error word from bytes
 * 10 and 11 through RubezhBitConverter.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

public readonly record struct NetDeviceState(bool ConnectionLost, bool TamperOpened, bool VersionRequest,
    bool PcSynchronized,
    bool PcSending, bool ResetNd, byte LostCounter, ushort Errors)
{
    internal static bool TryParse(byte[] data, out NetDeviceState result)
    {
        // Only exactly 14 bytes are accepted, and any other length returns false with default.
        if (data.Length != 14)
        {
            result = default;
            return false;
        }

        result = new NetDeviceState
        {
            ConnectionLost = (data[0] >> 1 & 0x01) == 0x01,
            TamperOpened = (data[0] >> 2 & 0x01) == 0x01,
            VersionRequest = (data[0] >> 3 & 0x01) == 0x01,
            PcSynchronized = (data[0] >> 4 & 0x01) == 0x01,
            PcSending = (data[0] >> 5 & 0x01) == 0x01,
            ResetNd = (data[0] >> 6 & 0x01) == 0x01,
            LostCounter = data[1],
            Errors = RubezhBitConverter.ToUInt16(data, 10)
        };
        return true;
    }
}
