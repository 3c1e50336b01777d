/*
 * Maps the FPID key of a JSON reply onto a string, next to the status fields inherited from
 * ResponseStatusBase.
 */
using System.Text.Json.Serialization;

namespace HikSDKWrapper.isapi.models;

public class AddFaceRecordResult : ResponseStatusBase
{
    [JsonPropertyName("FPID")]
    public string FPID { get; set; }
}
