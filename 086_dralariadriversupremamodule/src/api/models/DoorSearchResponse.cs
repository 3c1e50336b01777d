/*
 * Door search reply: the inherited "Response" envelope plus the DoorCollection under
 * "DoorCollection".
 */
using dralaria.driver.suprema.module.api.models.doors;
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models;

public class DoorSearchResponse : BioStarApiResponse
{
    [JsonPropertyName("DoorCollection")]
    public DoorCollection DoorCollection { get; set; }
}
