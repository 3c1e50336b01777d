/*
 * Flat record struct with a byte number, four strings and five integer timings, each mapped to a
 * snake_case JSON key.
 */
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;


namespace dralaria.driver.perco.module.services.transports.models.v2_5.config.executor
{
    public record struct Exec
    {
        /// <summary>
        /// Being a byte, the number is limited to 0–255, and System.Text.Json throws a
        /// JsonException when it reads a value outside that range or a fraction.
        /// </summary>
        [JsonPropertyName("number")]
        public byte Number { readonly get; set; }
        [JsonPropertyName("type")]
        public string Type { readonly get; set; }
        [JsonPropertyName("opt_fix")]
        public string OptFix { readonly get; set; }
        /// <summary>
        /// The timing values are plain ints with no unit or bounds checked here, and each stays 0
        /// when its key is absent.
        /// </summary>
        [JsonPropertyName("analysis_time")]
        public int AnalysisTime { readonly get; set; }
        [JsonPropertyName("unblock_time")]
        public int UnblockTime { readonly get; set; }
        [JsonPropertyName("opt_mode")]
        public string OptMode { readonly get; set; }
        [JsonPropertyName("opt_norm")]
        public string OptNorm { readonly get; set; }
        [JsonPropertyName("impulse_time")]
        public int ImpulseTime { readonly get; set; }
        [JsonPropertyName("remove_card_time")]
        public int RemoveCardTime { readonly get; set; }
        [JsonPropertyName("wait_command_time")]
        public int WaitCommandTime { readonly get; set; }
    }
}
