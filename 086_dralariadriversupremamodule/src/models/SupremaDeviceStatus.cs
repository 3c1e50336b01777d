
/*
 * Record holding a device's id, name and integer status; Name defaults to empty.
 */
namespace dralaria.driver.suprema.module.models
{
    public record SupremaDeviceStatus
    {
        public long Id { get; init; }

        public string Name { get; init; } = "";

        public int Status { get; init; }
    }
}
