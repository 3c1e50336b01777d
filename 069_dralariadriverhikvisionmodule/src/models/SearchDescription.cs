/*
 * Paging conditions serialized to JSON; the empty Filter record serializes as an empty object.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.hikvision.module.models
{
    public record Filter
    {
    }

    /// <summary>
    /// Keys differ from ZoneCond: position and maxResult here versus searchResultPosition and
    /// maxResults there.
    /// </summary>
    public record SearchDescription([property: JsonPropertyName("position")]
        int Position, [property: JsonPropertyName("maxResult")]
        int MaxResult, [property: JsonPropertyName("Filter")]
        Filter Filter)
    {
    }

    public record ZoneCond([property: JsonPropertyName("searchID")]
        string SearchID, [property: JsonPropertyName("searchResultPosition")]
        int SearchResultPosition, [property: JsonPropertyName("maxResults")]
        int MaxResults)
    {
    }
}
