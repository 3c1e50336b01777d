/*
 * Models one access level response and its items. Each item pairs a collection of door references
 * with a single schedule reference.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models.access;

public class AccessLevelResponse : BioStarApiResponse
{
    [JsonPropertyName("AccessLevel")]
    public BioStarAccessLevelDetail? AccessLevel { get; set; }
}

public class BioStarAccessLevelItem
{
    [JsonPropertyName("id")]
    public string? Id { get; set; }

    /// <summary>
    /// A door entry that fails to deserialize is dropped, so the other doors in this item still
    /// load.
    /// </summary>
    [JsonPropertyName("doors")]
    [JsonConverter(typeof(dralaria.driver.suprema.module.api.client.SkipCorruptedArrayJsonConverter<BioStarDoorRef>))]
    public System.Collections.Generic.ICollection<BioStarDoorRef>? Doors { get; set; }

    [JsonPropertyName("schedule_id")]
    public BioStarScheduleRef? Schedule_id { get; set; }
}
