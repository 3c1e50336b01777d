/*
 * Immutable record grouping a panel with its subsystems, extension device status and zones.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.hikvision.module.models
{
    public record Branch(Match Panel, List<SubSysWrapper> SubSystems, ExDevStatus ExtensionDevices, List<ZoneWrapper> Zones)
    {
    }
}
