/*
 * Links a time zone entry back to its owning device.
 */
namespace dralaria.driver.bolid.module.api.models;

public record BolidTimeZoneLink : BolidLink
{
    public BolidDevice BolidDevice { get; set; } = default!;
}
