/*
 * JSON contract pairing an integer key with its description, both required at construction.
 */
using System;
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types;

[Serializable]
public class ExportedKeyInfo
{
    [JsonPropertyName("description")]
    public required string Description { get; set; }
    [JsonPropertyName("key")]
    public required int Key { get; set; }
}
