/*
 * Abstract base holding the name, number and flag status shared by loop devices and their
 * channels; only subclasses can set them.
 */
using dralaria.driver.st_perimetr.module.api.enums;

namespace dralaria.driver.st_perimetr.module.api.devices;

internal abstract class AlarmDevice
{
    protected internal string Name { get; protected set; } = string.Empty;
    protected internal ushort Number { get; protected set; }
    protected internal LoopStatusPUI Status { get; protected set; }
}
