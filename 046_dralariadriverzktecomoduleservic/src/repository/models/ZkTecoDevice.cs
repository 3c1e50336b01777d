/*
 * Groups the people and time zones stored for one device serial; both lists stay null until
 * assigned.
 */
using dralaria.boilerplate.data;
using System.Collections.Generic;

namespace dralaria.driver.zkteco.module.services.repository.models
{
    public record ZkTecoDevice
    {
        public string Serial { get; set; } = "";

        public List<ZkTecoPerson>? People { get; set; }

        public List<ZkTecoTimezone>? TimeZones { get; set; }
    }
}
