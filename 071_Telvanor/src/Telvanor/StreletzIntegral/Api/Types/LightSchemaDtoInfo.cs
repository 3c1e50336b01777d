/*
 * Describes a schema by id and name, with an optional parent id and scale, and renders one or many
 * schemas as text. The collection renderer numbers schemas from #1 through the single renderer. It
 * prints "<empty>" for an empty sequence and "<no schemas>" for null, while a null schema inside
 * the sequence prints "<null schema>".
 */
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types;

public class LightSchemaDtoInfo
{
    [JsonPropertyName("id")]
    public required int Id { get; set; }

    [JsonPropertyName("name")]
    public required string Name { get; set; }

    [JsonPropertyName("parentId")]
    public int? ParentId { get; set; }

    [JsonPropertyName("scale")]
    public double? Scale { get; set; }
}

public static class LightSchemaDtoInfoExtensions
{
    public static string ToPrettyString(this LightSchemaDtoInfo schema)
    {
        if (schema == null)
            return "<null schema>";

        var sb = new System.Text.StringBuilder();

        sb.AppendLine($"Id        : {schema.Id}");
        sb.AppendLine($"Name      : {schema.Name}");
        // A null ParentId or Scale prints as an empty value after the label, for example "ParentId
        // : ".
        sb.AppendLine($"ParentId  : {schema.ParentId}");
        sb.AppendLine($"Scale     : {schema.Scale}");

        return sb.ToString();
    }
}

public static class LightSchemaDtoInfoCollectionExtensions
{
    public static string ToPrettyString(
        this System.Collections.Generic.IEnumerable<LightSchemaDtoInfo> items)
    {
        if (items == null)
            return "<no schemas>";

        var sb = new System.Text.StringBuilder();
        int index = 0;

        foreach (var schema in items)
        {
            index++;
            sb.AppendLine($"#{index}");
            sb.Append(schema.ToPrettyString());
        }

        if (index == 0)
            sb.AppendLine("<empty>");

        return sb.ToString();
    }
}
