/*
 * Wraps a single integer under the "number" JSON key.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.config.reader
{
    public record struct ReaderGet
    {
        [JsonPropertyName("number")]
        public int Number { get; set; }
    }
}
