/*
 * Top-level JSON record mapping the keys SearchResult, SubSysList, ExDevStatus and ZoneSearch onto
 * typed properties; its SearchResult key binds to the SearchResult type, not EventSearchResult.
 */
using System.Text.Json.Serialization;
namespace dralaria.driver.hikvision.module.models;



public record Root(
  [property: JsonPropertyName("SearchResult")] SearchResult SearchResult,
  [property: JsonPropertyName("SubSysList")] List<SubSysWrapper> SubSysList,
  [property: JsonPropertyName("ExDevStatus")] ExDevStatus ExDevStatus,
  [property: JsonPropertyName("ZoneSearch")]  ZoneSearch ZoneSearch
);
