/*
 * Mutable record struct that System.Text.Json maps to an object with the keys number, direction
 * and access_mode; as a record it compares by value, field by field.
 */
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v2_5.commands
{
    public record struct Acm
    {
        [JsonPropertyName("number")]
        public int Number { readonly get; set; }
        [JsonPropertyName("direction")]
        public int Direction { readonly get; set; }
        [JsonPropertyName("access_mode")]
        public string AccessMode { readonly get; set; }
    }
}
