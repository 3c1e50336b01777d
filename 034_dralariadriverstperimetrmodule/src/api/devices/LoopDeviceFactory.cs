/*
 * Builds a loop device from a protocol id, choosing the segment subtype for DV and the plain type
 * otherwise, and passing the id on as its numeric value.
 */
using dralaria.driver.st_perimetr.module.api.enums;

namespace dralaria.driver.st_perimetr.module.api.devices;

internal static class LoopDeviceFactory
{
    internal static AlarmLoopDevice Create(ushort number, ProtocolId id, LoopStatusPUI status)
    {
        AlarmLoopDevice res;
        if (id == ProtocolId.DV)
            res = new AlarmLoopDeviceSegment(number, (ushort)id, status);
        else
            res = new AlarmLoopDevice(number, (ushort)id, status);
        
        return res;
    }
}
