/*
 * Reads the "pad" JSON key as plain text into a string property named IO.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.config.io
{
    public record struct IOAnswer
    {
        [JsonPropertyName("pad")]
        public string IO { get; set; }
    }
}
