/*
 * Collects device and door status lists and an optional exception; both lists start empty instead
 * of null.
 */
using System;
using System.Collections.Generic;

namespace dralaria.driver.suprema.module.models
{
    public record SupremaStatus
    {
        public List<SupremaDeviceStatus> Devices { get; init; } = new List<SupremaDeviceStatus>();
        public List<SupremaDoorStatus> Doors { get; init; } = new List<SupremaDoorStatus>();
        /// <summary>
        /// Unlike the init-only lists, Error has a public setter and can be assigned after
        /// construction.
        /// </summary>
        public Exception Error { get; set; } = null;
    }
}
