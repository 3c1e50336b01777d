/*
 * Holds the configured device list, which starts out empty rather than null.
 */
using System.Collections.Generic;
namespace dralaria.driver.suprema.module.api
{
    public record SupremaConfig
    {
        public List<SupremaDevice> Devices { get; init; } = new List<SupremaDevice>();
    }
}
