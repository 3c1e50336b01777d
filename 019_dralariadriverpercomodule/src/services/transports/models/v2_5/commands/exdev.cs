/*
 * Mutable record struct for a JSON object with the keys number, direction, action, open_type and
 * open_time, bound by System.Text.Json through the JsonPropertyName attributes.
 */
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v2_5.commands
{
    public record struct Exdev
    {
        [JsonPropertyName("number")]
        public int Number { readonly get; set; }
        [JsonPropertyName("direction")]
        public int Direction { readonly get; set; }
        [JsonPropertyName("action")]
        public string Action { readonly get; set; }
        [JsonPropertyName("open_type")]
        public string OpenType { readonly get; set; }
        /// <summary>
        /// Plain integer on the wire; no unit or range is checked here.
        /// </summary>
        [JsonPropertyName("open_time")]
        public int OpenTime { readonly get; set; }
    }
}
