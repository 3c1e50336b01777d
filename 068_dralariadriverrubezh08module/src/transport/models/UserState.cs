/*
 * UserState stores a user id, an RObjectNumber and a state byte. Its TryParse takes a list rather
 * than an array and builds a NetDeviceState from exactly 14 bytes, using the same bit layout as
 * NetDeviceState.TryParse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

public readonly record struct UserState(ushort UserId, RObjectNumber RObjectNumber, byte State)
{
    internal static bool TryParse(List<byte> data, out NetDeviceState result)
    {
        if (data.Count != 14)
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
            Errors = BitConverter.ToUInt16(data.GetRange(10, 2).ToArray())
        };
        return true;
    }
}
