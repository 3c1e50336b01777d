/*
 * Reads the created access group back from the "AccessGroup" key.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models.access;

public class CreateAccessGroupResponse : BioStarApiResponse
{
    [JsonPropertyName("AccessGroup")]
    public BioStarAccessGroup? AccessGroup { get; set; }
}
