/*
 * Puts a required CardReaderAntiSneakCfg under its same-named root JSON key.
 */
using System.Text.Json.Serialization;

namespace HikSDKWrapper.isapi.models
{
    public class CardReaderAntiSneakCfgWrapper
    {
        [JsonPropertyName("CardReaderAntiSneakCfg")]
        public required CardReaderAntiSneakCfg CardReaderAntiSneakCfg { get; set; }
    }
}
