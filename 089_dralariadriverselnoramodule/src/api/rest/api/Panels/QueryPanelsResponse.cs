/*
 * Maps a JSON panel query reply into a total record count, an untyped ordering value and the
 * returned panels.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.selnora.module.api.rest.api.Panels;
// ReSharper disable once UnusedAutoPropertyAccessor.Global
public class QueryPanelsResponse {
    [JsonPropertyName("TotalRecords")]
    public int TotalRecords { get; set; }
    
    [JsonPropertyName("OrderedBy")] 
    public object OrderedBy { get; set; } = default!;

    /// <summary>
    /// Read from the JSON key Results, and left as an empty list when that key is absent.
    /// </summary>
    [JsonPropertyName("Results")]
    public List<QueryPanel> Panels { get; set; } = [];
}
