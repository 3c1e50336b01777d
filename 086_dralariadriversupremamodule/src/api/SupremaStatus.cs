/*
 * Collects device and door statuses; both lists are empty by default.
 */
using System;
using System.Collections.Generic;
namespace dralaria.driver.suprema.module.api
{
    public record SupremaStatus
    {
        public List<SupremaDeviceStatus> Devices { get; init; } = new List<SupremaDeviceStatus>();
        public List<SupremaDoorStatus> Doors { get; init; } = new List<SupremaDoorStatus>();
        /// <summary>
        /// Settable rather than init-only, so an error can be attached to an existing instance.
        /// </summary>
        public Exception Error { get; set; }
    }
}
