/*
 * Stores LocalDateInterval as one JSON string through Parse and ToString, so the text is
 * "start/end" with an empty side for an open bound, and parse errors propagate.
 */
using System;
using Newtonsoft.Json;

namespace NodaTime
{
    public class LocalDateIntervalJsonConverter : JsonConverter<LocalDateInterval>
    {
        public override LocalDateInterval ReadJson(JsonReader reader, Type objectType,
            LocalDateInterval existingValue,
            bool hasExistingValue, JsonSerializer serializer)
        {
            return LocalDateInterval.Parse(reader.Value.As<string>());
        }

        public override void WriteJson(JsonWriter writer, LocalDateInterval value, JsonSerializer serializer)
        {
            writer.WriteValue(value.ToString());
        }
    }
}
