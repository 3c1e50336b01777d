/*
 * Request bodies for System.Text.Json, each record nesting one search description under the JSON
 * key in its attribute.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.hikvision.module.models
{
    public record DeviceSearchBody([property: JsonPropertyName("SearchDescription")]
        SearchDescription SearchDescription)
    {
    }

    public record ZoneSearchBody([property: JsonPropertyName("ZoneCond")]
        ZoneCond ZoneCond)
    {
    }

    public record EventSearchRequest([property: JsonPropertyName("SearchDescription")]
        EventSearchDescription Description)
    {
    }

    public class EventSearchDescription
    {
        /// <summary>
        /// Defaults request the first page, up to 50 results, under a fixed search ID.
        /// </summary>
        [JsonPropertyName("searchID")] public string SearchID { get; set; } = "searchID1";

        [JsonPropertyName("searchResultPosition")]
        public int SearchResultPosition { get; set; } = 0;

        [JsonPropertyName("maxResults")] public int MaxResults { get; set; } = 50;
        /// <summary>
        /// Never null by default, but its StartTime and EndTime stay null until set.
        /// </summary>
        [JsonPropertyName("timeSpan")] public TimeSpanBody TimeSpan { get; set; } = new();
    }

    public class TimeSpanBody
    {
        [JsonPropertyName("startTime")] public string StartTime { get; set; }

        [JsonPropertyName("endTime")] public string EndTime { get; set; }
    }
}
