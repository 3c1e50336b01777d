/*
 * Wraps an EventSearchResult under the JSON key "SearchResult" for System.Text.Json
 * deserialization.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.hikvision.module.models;

public record EventSearchResponse(
  [property: JsonPropertyName("SearchResult")] EventSearchResult Result
);
