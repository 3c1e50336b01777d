/*
 * Configuration record holding the device list, which defaults to empty.
 */
namespace dralaria.driver.suprema.module.models;
public record SupremaConfig
{
    public List<SupremaDevice> Devices { get; init; } = new List<SupremaDevice>();
}
