/*
 * Declares the schedule JSON shapes: list items with id and name, a detail holding its daily
 * schedules, and the create input. The create input sends the same BioStarDailySchedule type that
 * the detail reads back.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models.schedules;

public class BioStarScheduleListItem
{
    [JsonPropertyName("id")]
    public string? Id { get; set; }

    [JsonPropertyName("name")]
    public string? Name { get; set; }
}

public class BioStarScheduleDetail
{
    [JsonPropertyName("id")]
    public string? Id { get; set; }

    [JsonPropertyName("name")]
    public string? Name { get; set; }

    [JsonPropertyName("daily_schedules")]
    public ICollection<BioStarDailySchedule>? Daily_schedules { get; set; }
}

public class CreateScheduleInput
{
    [JsonPropertyName("name")]
    public string? Name { get; set; }

    [JsonPropertyName("description")]
    public string? Description { get; set; }

    [JsonPropertyName("daily_schedules")]
    public ICollection<BioStarDailySchedule>? Daily_schedules { get; set; }
}
