/*
 * Record for one stored Perco device, holding its last id, clock offset and time zone list, which
 * the repository reads, copies and updates.
 */
using System.ComponentModel.DataAnnotations;

namespace dralaria.driver.perco.module.services.repository.models
{
    public record PercoDevice
    {
        public Guid PercoDeviceId { get; set; }

        public string MacAddress { get; set; } = null!;
        public string Address { get; set; } = null!;
        public string Type { get; set; } = null!;
        public int LastId { get; set; }
        public DateTimeOffset DeviceTimeZoneOffset { get; set; }

        [ConcurrencyCheck]
        public List<PercoTimeZone>? TimeZones { get; set; }
    }
}
