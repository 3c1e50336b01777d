/*
 * Describes a schedule as read from JSON. It holds a lowercase "token" key plus name, description
 * and definition strings, a loosely typed Attribute list and an exception definition, all
 * defaulting to empty values.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.ScheduleService;

public record Schedule
{
    [JsonPropertyName("token")]
    public string token { get; set; } = string.Empty;

    [JsonPropertyName("Name")]
    public string Name { get; set; } = string.Empty;
    [JsonPropertyName("Description")]
    public string Description { get; set; } = string.Empty;
    [JsonPropertyName("ScheduleDefinition")]
    public string ScheduleDefinition { get; set; } = string.Empty;
    [JsonPropertyName("Attribute")]
    public List<object> Attribute { get; set; } = new();
    [JsonPropertyName("ExceptionScheduleDefinition")]
    public string ExceptionScheduleDefinition { get; set; } = string.Empty;
}
