/*
 * Carries a territory's id and title as JSON; the id is required and cannot be null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Schema;

namespace Brivimex.Territory;

public class TerritoryDigestDto
{
    [JsonProperty(PropertyName = "id", Required = Required.Always)]
    public string Id { get; set; }

    [JsonProperty(PropertyName = "title")]
    public string Title { get; set; }
}
