/*
 * Holds a string under the key set and a nested Exec object under the key exdev; unset, they are
 * null and a default Exec.
 */
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;


namespace dralaria.driver.perco.module.services.transports.models.v2_5.config.executor
{
    public record struct ExecSet
    {
        [JsonPropertyName("set")]
        public string Set { readonly get; set; }
        [JsonPropertyName("exdev")]
        public Exec Exdev { readonly get; set; }
    }
}
