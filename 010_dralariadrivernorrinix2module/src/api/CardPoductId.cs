/*
 * Immutable card record mapped to JSON fields by name with System.Text.Json.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.norrinix2.module.api
{
    /// <summary>
    /// The JSON field productIdCard lands in the cardId property, so the C# name differs from the
    /// wire name.
    /// </summary>
    public record CardPoductId(
        [property: JsonPropertyName("id")] int id,
        [property: JsonPropertyName("name")] string name,
        [property: JsonPropertyName("value")] string value,
        [property: JsonPropertyName("format")] string format,
        [property: JsonPropertyName("productIdCard")] string cardId

    );
}
