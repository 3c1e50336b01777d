/*
 * System.Text.Json converter for strings that resolves localization keys while reading. A value
 * starting with '$' is replaced by the localizer's text for the rest of the value. Nulls become
 * empty strings both when reading and when writing.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.Extensions.Localization;

namespace dralaria.boilerplate.common.localization
{
    public class JsonStringLocalizer : JsonConverter<string>
    {

        private readonly IStringLocalizer _localizer;
        /// <summary>
        /// Returning true makes the serializer pass JSON null to Read and Write instead of handling
        /// it itself, which the null-to-empty rules rely on.
        /// </summary>
        public override bool HandleNull => true;


        public override bool CanConvert(Type typeToConvert)
        {
            return typeToConvert == typeof(string);
        }

        public JsonStringLocalizer(IStringLocalizer stringLocalizer)
        {
            _localizer = stringLocalizer;
        }

        public override string Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            var value = reader.GetString();
            // "$Title" is looked up as key "Title"; a lone "$" is returned unchanged because its
            // length is 1.
            return value switch
            {
                { Length: > 1 } someText when someText[0] == '$' => _localizer[someText[1..]],
                null => "",
                _ => value
            };
        }

        public override void Write(Utf8JsonWriter writer, string value, JsonSerializerOptions options)
        {
            writer.WriteStringValue(value ?? "");
        }
    }
}
