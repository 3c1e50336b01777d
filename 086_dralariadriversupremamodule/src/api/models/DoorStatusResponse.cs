/*
 * Door status reply: the inherited "Response" envelope plus the DoorStatusCollection from
 * "DoorStatusCollection".
 */
using dralaria.driver.suprema.module.api.models.doors;
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models;

public class DoorStatusResponse : BioStarApiResponse
{
    [JsonPropertyName("DoorStatusCollection")]
    public DoorStatusCollection DoorStatusCollection { get; set; }
}
