/*
 * Maps the JSON array under FDLib to a list that starts empty, so a reply without that key leaves
 * an empty list rather than null.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace HikSDKWrapper.isapi.models;

public class FPLibListInfo : ResponseStatusBase
{
    [JsonPropertyName("FDLib")]
    public List<FaceLibBaseInfo> FDLibs { get; set; } = [];
}
