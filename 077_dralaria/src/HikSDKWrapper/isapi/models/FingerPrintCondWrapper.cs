/*
 * Wraps a FingerPrintCond under a same-named JSON key; required, so initializers must set it and
 * JSON without the key fails to deserialize.
 */
using System.Text.Json.Serialization;

namespace HikSDKWrapper.isapi.models;

public class FingerPrintCondWrapper
{
    [JsonPropertyName("FingerPrintCond")]
    public required FingerPrintCond FingerPrintCond { get; set; }
}
