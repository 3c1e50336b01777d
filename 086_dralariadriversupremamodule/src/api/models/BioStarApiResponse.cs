/*
 * Base envelope whose "Response" object the search, login and user replies inherit.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models;


public class BioStarApiResponse
{
    [JsonPropertyName("Response")]
    public BioStarResponse Response { get; set; }
}
