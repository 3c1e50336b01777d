/*
 * Reads one access group from the JSON key "AccessGroup", on top of BioStarApiResponse.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models.access;

public class AccessGroupResponse : BioStarApiResponse
{
    [JsonPropertyName("AccessGroup")]
    public BioStarAccessGroup? AccessGroup { get; set; }
}
