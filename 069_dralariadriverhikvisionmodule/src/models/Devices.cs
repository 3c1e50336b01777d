/*
 * Bundles subsystem, extension-device status and zone data into one record.
 */
using System.Collections.Generic;

namespace dralaria.driver.hikvision.module.models
{
    public record Devices(List<SubSysWrapper> SubSystems, ExDevStatus ExtensionDevices, List<ZoneWrapper> Zones)
    {
    }
}
