/*
 * Wraps a FingerPrintInfo under a same-named JSON key; required, so it must be present when built
 * or read.
 */
using System.Text.Json.Serialization;

namespace HikSDKWrapper.isapi.models;

public class FingerPrintInfoWrapper
{
    [JsonPropertyName("FingerPrintInfo")]
    public required FingerPrintInfo FingerPrintInfo { get; set; }
}
