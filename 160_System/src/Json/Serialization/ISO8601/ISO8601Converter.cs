/*
 * Reads and writes DateTime and DateTimeOffset values, nullable or not, as JSON strings in one
 * pattern fixed at construction, always with the invariant culture.
 */
using Newtonsoft.Json;
using System;
using System.Globalization;

namespace System.Json.Serialization.ISO8601
{
    public class ISO8601Converter : JsonConverter
    {
        public ISO8601Converter(string formatPattern) => FormatPattern = formatPattern;

        public string FormatPattern { get; }

        public override bool CanConvert(Type objectType) => objectType == typeof(DateTime) || objectType == typeof(DateTime?) || objectType == typeof(DateTimeOffset) || objectType == typeof(DateTimeOffset?);

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // With yyyy-MM-dd, 2 January 2020 writes as "2020-01-02"; a null value writes a JSON
            // null.
            if (value == null) writer.WriteNull();
            else if (value is IFormattable formattable) writer.WriteValue(formattable.ToString(FormatPattern, CultureInfo.InvariantCulture));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            switch (reader.TokenType)
            {
                case JsonToken.String:
                    // Nullable targets are unwrapped so that DateTime? and DateTimeOffset? share
                    // the parse branches below.
                    var isNullable = objectType.IsNullableType();
                    if (isNullable) objectType = Nullable.GetUnderlyingType(objectType);

                    if (objectType == typeof(DateTime))
                    {
                        // DateTime text must match the pattern exactly, so with yyyy-MM-dd the
                        // text "2020-1-2" throws.
                        var success = DateTime.TryParseExact(reader.Value.ToString(), FormatPattern, CultureInfo.InvariantCulture, DateTimeStyles.None, out var result);
                        if (success) return result;

                        throw new InvalidOperationException($"Cannot convert \"{reader.Value}\" to {objectType.Name} with \"{FormatPattern}\"");
                    }
                    else if (objectType == typeof(DateTimeOffset))
                    {
                        // DateTimeOffset first tries the lenient, culture-dependent TryParse and
                        // only then the exact pattern, so it accepts more forms than it writes.
                        var parsed = DateTimeOffset.TryParse(reader.Value.ToString(), out var result) || DateTimeOffset.TryParseExact(reader.Value.ToString(), FormatPattern, CultureInfo.InvariantCulture, DateTimeStyles.None, out result);
                        if (parsed) return result;

                        throw new InvalidOperationException($"Cannot convert \"{reader.Value}\" to {objectType.Name} with \"{FormatPattern}\"");
                    }

                    throw new InvalidOperationException($"Conversion of {objectType.Name} is not supported");
                case JsonToken.Null:
                    // A JSON null is accepted only for nullable targets; objectType is still the
                    // nullable type here, because the unwrap happens only in the String case.
                    if (objectType.IsNullableType()) return default;
                    else throw new InvalidOperationException($"Cannot convert {reader.TokenType} to {objectType.Name}");
                // Any other token throws, including Date tokens that the reader produces when its
                // own date parsing is enabled.
                default:
                    throw new InvalidOperationException($"Cannot convert {reader.TokenType} to {objectType.Name}");
            }
        }
    }
}
