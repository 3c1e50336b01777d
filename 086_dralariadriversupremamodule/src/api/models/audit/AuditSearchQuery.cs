/*
 * Audit search body. The paging fields travel as strings, and each condition names a column, an
 * operator and a list of string values.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models.audit;

public class AuditSearchQuery
{
    /// <summary>
    /// Set this as text, such as "0", because the property is serialized as a JSON string.
    /// </summary>
    [JsonPropertyName("offset")]
    public string? Offset { get; set; }

    [JsonPropertyName("limit")]
    public string? Limit { get; set; }

    [JsonPropertyName("total")]
    public string? Total { get; set; }

    [JsonPropertyName("conditions")]
    public AuditSearchCondition[]? Conditions { get; set; }
}

public class AuditSearchCondition
{
    [JsonPropertyName("column")]
    public string? Column { get; set; }

    [JsonPropertyName("operator")]
    public string? Operator { get; set; }

    [JsonPropertyName("values")]
    public string[]? Values { get; set; }
}
