/*
 * Groups the zones and devices that together describe one configuration snapshot.
 */
using System.Collections.Generic;

namespace dralaria.driver.rubezh_r3.module.models;

public record InternalConfiguration(IReadOnlyCollection<InternalZone> Zones, IReadOnlyCollection<InternalDevice> Devices);
