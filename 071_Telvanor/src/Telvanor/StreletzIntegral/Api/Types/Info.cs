/*
 * Builds the basic object description used across the API. ObjectToken supplies the objectGuid key
 * and is the base of Info, State and Geodata. Info adds a number, name, description, type, subtype
 * and icon, all required. InfoExtensions prints these as labelled lines and returns "<no info>"
 * for null, which the access-area and device renderers rely on when Info is missing.
 */
using System;
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types;

[Serializable]
public class ObjectToken : IObjectToken
{
    [JsonPropertyName("objectGuid")]
    public required Guid ObjectGuid { get; set; }
}

[Serializable]
public class Info : ObjectToken
{
    [JsonPropertyName("number")]
    public required int Number { get; set; }
    [JsonPropertyName("name")]
    public required string Name { get; set; }
    [JsonPropertyName("description")]
    public required string Description { get; set; }
    /// <summary>
    /// Type and Subtype are plain integers, and their codes are not interpreted here.
    /// </summary>
    [JsonPropertyName("type")]
    public required int Type { get; set; }
    [JsonPropertyName("subtype")]
    public required int Subtype { get; set; }
    [JsonPropertyName("icon")]
    public required string Icon { get; set; }
}

public static class InfoExtensions
{
    public static string ToPrettyString(this Info info)
    {
        if (info == null)
            return "<no info>";

        var sb = new System.Text.StringBuilder();

        sb.AppendLine($"Name       : {info.Name}");
        sb.AppendLine($"Description: {info.Description}");
        sb.AppendLine($"Number     : {info.Number}");
        sb.AppendLine($"Type       : {info.Type}");
        sb.AppendLine($"Subtype    : {info.Subtype}");
        sb.AppendLine($"Icon       : {info.Icon}");
        sb.AppendLine($"ObjectGuid : {info.ObjectGuid}");

        return sb.ToString();
    }
}
