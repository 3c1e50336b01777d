/*
 * Converts JSON strings so that values marked with a leading '$' are replaced by their localized
 * text, and null reads or writes as an empty string.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.Extensions.Localization;

namespace dralaria.lib.core.module.services;

internal class JsonLocalizer : JsonConverter<string>
{
    private readonly IStringLocalizer _localizer;

    /// <summary>
    /// Lets Read run on JSON null tokens too.
    /// </summary>
    public override bool HandleNull => true;
    public override bool CanConvert(Type typeToConvert) => typeToConvert == typeof(string);

    public JsonLocalizer(IStringLocalizer stringLocalizer)
    {
        _localizer = stringLocalizer;
    }

    public override string Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        var val = reader.GetString();

        if (val == null) return "";
        // '$Title' becomes the localizer entry for 'Title'; a lone '$' has length 1 and is
        // returned as is.
        if (val.Length > 1 && val[0] == '$')
        {
            return _localizer[val[1..val.Length]];
        }

        return val;
    }

    public override void Write(Utf8JsonWriter writer, string value, JsonSerializerOptions options)
    {
        if (value == null)
        {
            writer.WriteStringValue("");
            return;
        }

        writer.WriteStringValue(value);
    }
}
