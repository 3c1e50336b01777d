/*
 * Builds a "get" request for a reader, defaulting Get to "reader"; Reader serializes by its
 * runtime type.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.config.reader
{
    public record struct ReaderConfigGet(
        [property: JsonPropertyName("reader")]
        object Reader,
        
        [property: JsonPropertyName("get")]
        string Get = "reader");
}
