/*
 * Holds one device's address, last date and offset, plus three link collections that start empty
 * and can only be filled in place.
 */
namespace dralaria.driver.bolid.module.api.models;

public record BolidDevice
{
    public Guid BolidDeviceId { get; set; }

    public DateTime LastDate { get; set; }

    public int LastOffset { get; set; }

    public required string Address { get; set; }

    public ICollection<BolidPersonLink> People { get; } = [];

    public ICollection<BolidAccessLevelLink> AccessLevels { get; } = [];

    public ICollection<BolidTimeZoneLink> Timezones { get; } = [];

}
