/*
 * Loop device subtype the factory picks for DV ids; it adds nothing to the base constructor.
 */
using dralaria.driver.st_perimetr.module.api.enums;

namespace dralaria.driver.st_perimetr.module.api.devices;

internal class AlarmLoopDeviceSegment : AlarmLoopDevice
{
    public AlarmLoopDeviceSegment(ushort number, ushort id, LoopStatusPUI status) : base(number, id, status)
    {
    }
}
