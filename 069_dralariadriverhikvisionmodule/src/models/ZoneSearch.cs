/*
 * Maps a zone search reply: the searchID and responseStatusStrg strings, the numOfMatches and
 * totalMatches counts, and the ZoneList array as ZoneWrapper records.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.hikvision.module.models;

public record ZoneSearch(
  [property: JsonPropertyName("searchID")] string SearchID,
  [property: JsonPropertyName("responseStatusStrg")] string ResponseStatusStrg,
  [property: JsonPropertyName("numOfMatches")] int NumOfMatches,
  [property: JsonPropertyName("totalMatches")] int TotalMatches,
  [property: JsonPropertyName("ZoneList")] List<ZoneWrapper> ZoneList
);
