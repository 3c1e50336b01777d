/*
 * One channel of a loop device, made by its parent with the parent's status and name plus a
 * back-reference to that parent.
 */
using dralaria.driver.st_perimetr.module.api.enums;

namespace dralaria.driver.st_perimetr.module.api.devices;

internal class AlarmLoopChannel : AlarmDevice
{
    internal AlarmLoopDevice Parent { get; private set; }

    internal AlarmLoopChannel(LoopStatusPUI status, byte number, string name, AlarmLoopDevice parent)
    {
        Status = status;
        Number = number;
        Name = name;
        Parent = parent;
    }
}
