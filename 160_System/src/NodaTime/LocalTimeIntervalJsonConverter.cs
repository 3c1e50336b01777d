/*
 * Stores a LocalTimeInterval as one JSON string, "start/end", through the interval's ToString and
 * Parse; an open side is empty text beside the slash.
 */
using System;
using Newtonsoft.Json;

namespace NodaTime
{
    public class LocalTimeIntervalJsonConverter : JsonConverter<LocalTimeInterval>
    {
        /// <summary>
        /// Text without a slash makes Parse throw.
        /// </summary>
        public override LocalTimeInterval ReadJson(JsonReader reader, Type objectType, LocalTimeInterval existingValue, bool hasExistingValue, JsonSerializer serializer)
            => LocalTimeInterval.Parse(reader.Value.As<string>());

        public override void WriteJson(JsonWriter writer, LocalTimeInterval value, JsonSerializer serializer)
            => writer.WriteValue(value.ToString());
    }
}
