/*
 * Holds one pad's input/output settings as a value-equal record struct, mapped to snake_case JSON
 * keys by System.Text.Json.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.config.io
{
    public record struct IO
    {
        /// <summary>
        /// Stored as a byte, so a JSON number outside 0 to 255 fails to deserialize.
        /// </summary>
        [JsonPropertyName("number")]
        public byte Number { get; set; }

        [JsonPropertyName("function")]
        public string Function { get; set; }

        [JsonPropertyName("resource_number")]
        public int ResourceNumber { get; set; }

        [JsonPropertyName("resource_direction")]
        public int ResourceDirection { get; set; }

        [JsonPropertyName("normal_state")]
        public string NormalState { get; set; }

        [JsonPropertyName("debounce")]
        public int Debounce { get; set; }
    }
}
