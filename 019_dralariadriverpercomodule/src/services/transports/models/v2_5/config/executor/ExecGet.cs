/*
 * Request shape whose get key defaults to the string exdev; because Exdev is typed object,
 * System.Text.Json serializes it by its runtime type.
 */
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;


namespace dralaria.driver.perco.module.services.transports.models.v2_5.config.executor
{
    public record struct ExecGet(object Exdev, string Get = "exdev")
    {
        [JsonPropertyName("exdev")]
        public object Exdev { readonly get; set; } = Exdev;
        [JsonPropertyName("get")]
        public string Get { readonly get; set; } = Get;
    }
}
