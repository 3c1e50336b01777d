/*
 * Event search body. It holds a row limit sent as a string, filter conditions on columns, and sort
 * orders whose descending flag is also sent as a string.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models.events;

public class EventSearchQuery
{
    /// <summary>
    /// Set this as text, such as "100", because limit is serialized as a JSON string.
    /// </summary>
    [JsonPropertyName("limit")]
    public string? Limit { get; set; }

    [JsonPropertyName("conditions")]
    public EventSearchCondition[]? Conditions { get; set; }

    [JsonPropertyName("orders")]
    public EventSearchOrder[]? Orders { get; set; }
}

public class EventSearchCondition
{
    [JsonPropertyName("column")]
    public string? Column { get; set; }

    [JsonPropertyName("operator")]
    public string? Operator { get; set; }

    [JsonPropertyName("values")]
    public string[]? Values { get; set; }
}

public class EventSearchOrder
{
    [JsonPropertyName("column")]
    public string? Column { get; set; }

    [JsonPropertyName("descending")]
    public string? Descending { get; set; }
}
