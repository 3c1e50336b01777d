/*
 * Holds the "AlarmInfoList" array as a HikvisionEvent list, with the integer counts numOfMatches
 * and totalMatches, each bound to its JSON key by JsonPropertyName.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.hikvision.module.models;

public record EventSearchResult(
  [property: JsonPropertyName("AlarmInfoList")] List<HikvisionEvent> EventList,
  [property: JsonPropertyName("numOfMatches")] int NumOfMatches,
  [property: JsonPropertyName("totalMatches")] int TotalMatches
);
