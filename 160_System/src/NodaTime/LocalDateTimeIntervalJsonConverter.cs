/*
 * Stores a LocalDateTimeInterval as one JSON string in the "start/end" form, written by the
 * interval's ToString and read back by its Parse.
 */
using System;
using Newtonsoft.Json;

namespace NodaTime
{
    public class LocalDateTimeIntervalJsonConverter : JsonConverter<LocalDateTimeInterval>
    {
        /// <summary>
        /// Text without a slash makes Parse throw InvalidOperationException.
        /// </summary>
        public override LocalDateTimeInterval ReadJson(JsonReader reader, Type objectType, LocalDateTimeInterval existingValue, bool hasExistingValue, JsonSerializer serializer)
            => LocalDateTimeInterval.Parse(reader.Value.As<string>());

        public override void WriteJson(JsonWriter writer, LocalDateTimeInterval value, JsonSerializer serializer)
            => writer.WriteValue(value.ToString());
    }
}
