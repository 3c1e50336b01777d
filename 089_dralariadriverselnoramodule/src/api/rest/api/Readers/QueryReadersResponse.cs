/*
 * Holds a reader query reply with a total count, the QueryReader results and an untyped ordering
 * value.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.selnora.module.api.rest.api.Readers;

public record QueryReadersResponse
{
    [JsonPropertyName("TotalRecords")]
    public int TotalRecords { get; set; }
    [JsonPropertyName("Results")]
    public List<QueryReader> Readers { get; set; } = new();
    [JsonPropertyName("OrderedBy")]
    public object? OrderedBy { get; set; }
}
