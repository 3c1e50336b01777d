/*
 * Pairs an ExecAnswer with an Exec under the keys answer and exdev; the positional parameters only
 * seed the explicit properties, which carry the JSON names.
 */
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;


namespace dralaria.driver.perco.module.services.transports.models.v2_5.config.executor
{
    public record struct ExecAnswerResult(ExecAnswer Answer, Exec Exdev)
    {
        [JsonPropertyName("answer")]
        public ExecAnswer Answer { readonly get; set; } = Answer;
        [JsonPropertyName("exdev")]
        public Exec Exdev { readonly get; set; } = Exdev;
    }
}
