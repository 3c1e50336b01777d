/*
 * Builds the body for creating an access level. The level sits under "AccessLevel", and each item
 * pairs a list of door ids with one schedule id, both sent as JSON strings.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models.access;

public class CreateAccessLevelRequest
{
    [JsonPropertyName("AccessLevel")]
    public CreateAccessLevelInput? AccessLevel { get; set; }
}

public class CreateAccessLevelItemInput
{
    [JsonPropertyName("doors")]
    public ICollection<CreateDoorIdRef>? Doors { get; set; }

    [JsonPropertyName("schedule_id")]
    public CreateScheduleIdRef? Schedule_id { get; set; }
}

public class CreateDoorIdRef
{
    [JsonPropertyName("id")]
    public string? Id { get; set; }
}

public class CreateScheduleIdRef
{
    [JsonPropertyName("id")]
    public string? Id { get; set; }
}
