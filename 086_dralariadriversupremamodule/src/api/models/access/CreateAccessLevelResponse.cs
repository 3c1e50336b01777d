/*
 * Reads the created access level detail from the "AccessLevel" key.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models.access;

public class CreateAccessLevelResponse : BioStarApiResponse
{
    [JsonPropertyName("AccessLevel")]
    public BioStarAccessLevelDetail? AccessLevel { get; set; }
}
