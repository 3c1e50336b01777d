/*
 * Maps the FDID key of a JSON reply onto a string, next to the status fields inherited from
 * ResponseStatusBase.
 */
using System.Text.Json.Serialization;

namespace HikSDKWrapper.isapi.models;

public class CreateFPLibResult : ResponseStatusBase
{
    [JsonPropertyName("FDID")]
    public string FDID { get; set; }
}
