/*
 * Snapshot of one device's id, name and integer status code.
 */
namespace dralaria.driver.suprema.module.api
{
    public record SupremaDeviceStatus
    {
        public int Id { get; init; }
        public string Name { get; init; }
        public int Status { get; init; }
    }
}
