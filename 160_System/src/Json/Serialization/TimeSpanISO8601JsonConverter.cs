/*
 * Reads and writes TimeSpan as an ISO 8601 duration string using XmlConvert, so 1 h 30 min writes
 * as "PT1H30M".
 */
using Newtonsoft.Json;
using System;
using System.Xml;

namespace System.Json.Serialization
{
    public class TimeSpanISO8601JsonConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => writer.WriteValue(XmlConvert.ToString((TimeSpan)value));

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            switch (reader.TokenType)
            {
                // A JSON null reads as TimeSpan.Zero, even for TimeSpan? targets.
                case JsonToken.Null: return default(TimeSpan);
                case JsonToken.String: return XmlConvert.ToTimeSpan((string)reader.Value);
                // Tokens other than null and string throw NotSupportedException.
                default: throw new NotSupportedException();
            }
        }

        public override bool CanConvert(Type objectType) => objectType == typeof(TimeSpan) || objectType == typeof(TimeSpan?);
    }
}
