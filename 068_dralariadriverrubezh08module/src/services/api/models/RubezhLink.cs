/*
 * Link records that pair a string InnerId with a ushort OuterId and the SerialNumber of a device.
 * Each of the three link kinds adds an optional reference back to a RubezhDevice.
 */
using dralaria.driver.rubezh_08.module.interfaces;

namespace dralaria.driver.rubezh_08.module.services.api.models;

public abstract record RubezhLink : IContextLink<string, ushort, ushort>
{
    public ushort OuterId { get; set; }
    public string InnerId { get; set; } = string.Empty;
    public ushort SerialNumber { get; set; }
}

public record RubezhPersonLink : RubezhLink
{
    public RubezhDevice? RubezhDevice { get; set; } = null;
}

public record RubezhAccessLevelLink : RubezhLink
{
    public RubezhDevice? RubezhDevice { get; set; } = null;
}

public record RubezhTimezoneLink : RubezhLink
{
    public RubezhDevice? RubezhDevice { get; set; } = null;
}
