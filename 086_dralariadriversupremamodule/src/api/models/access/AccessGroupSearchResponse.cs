/*
 * Reads search results under the JSON key "AccessGroupCollection". The property stays null when
 * that key is absent.
 */
using System.Text.Json.Serialization;
using dralaria.driver.suprema.module.api.client;

namespace dralaria.driver.suprema.module.api.models.access;

public class AccessGroupSearchResponse : BioStarApiResponse
{
    [JsonPropertyName("AccessGroupCollection")]
    public BioStarAccessGroupCollection? AccessGroupCollection { get; set; }
}
