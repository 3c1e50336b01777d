/*
 * Reads and writes a LocalTime as a JSON string, using the shared Patterns.LocalTimePattern in
 * both directions.
 */
using System;
using Newtonsoft.Json;

namespace NodaTime
{
    public class LocalTimeJsonConverter : JsonConverter<LocalTime>
    {
        /// <summary>
        /// Reading Value throws when the text does not match the pattern.
        /// </summary>
        public override LocalTime ReadJson(JsonReader reader, Type objectType, LocalTime existingValue, bool hasExistingValue, JsonSerializer serializer)
            => Patterns.LocalTimePattern.Parse(reader.Value.As<string>()).Value;

        public override void WriteJson(JsonWriter writer, LocalTime value, JsonSerializer serializer)
            => writer.WriteValue(Patterns.LocalTimePattern.Format(value));
    }
}
