using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.hikvision.module.models
{
    public record Match(
        [property: JsonPropertyName("@version")]
        string Version, bool Status, string SubStatusCode);


    public record Branch(Match Panel, List<SubSysWrapper> SubSystems, ExDevStatus ExtensionDevices, List<ZoneWrapper> Zones)
    {
    }
}
