/*
 * Reads and writes a LocalDateTime as a JSON string, using the shared
 * Patterns.LocalDateTimePattern in both directions.
 */
using System;
using Newtonsoft.Json;

namespace NodaTime
{
    public class LocalDateTimeJsonConverter : JsonConverter<LocalDateTime>
    {
        /// <summary>
        /// Reading Value on the parse result throws when the text does not match the pattern.
        /// </summary>
        public override LocalDateTime ReadJson(JsonReader reader, Type objectType, LocalDateTime existingValue, bool hasExistingValue, JsonSerializer serializer)
            => Patterns.LocalDateTimePattern.Parse(reader.Value.As<string>()).Value;

        public override void WriteJson(JsonWriter writer, LocalDateTime value, JsonSerializer serializer)
            => writer.WriteValue(Patterns.LocalDateTimePattern.Format(value));
    }
}
