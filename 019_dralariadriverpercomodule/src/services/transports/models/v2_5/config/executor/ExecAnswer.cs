/*
 * Record struct holding a single string that is read from or written to the JSON key exdev.
 */
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;


namespace dralaria.driver.perco.module.services.transports.models.v2_5.config.executor
{
    public record struct ExecAnswer
    {
        [JsonPropertyName("exdev")]
        public string Exdev { readonly get; set; }
    }
}
