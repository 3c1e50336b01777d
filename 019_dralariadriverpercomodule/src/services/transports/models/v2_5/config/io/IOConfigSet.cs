/*
 * Holds a string under the key set and a nested IO object under the key pad, serialized by
 * System.Text.Json through these attribute names.
 */
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;


namespace dralaria.driver.perco.module.services.transports.models.v2_5.config.io
{
    public record struct IOConfigSet
    {
        [JsonPropertyName("set")]
        public string Set { readonly get; set; }
        [JsonPropertyName("pad")]
        public IO Pad { readonly get; set; }
    }
}
