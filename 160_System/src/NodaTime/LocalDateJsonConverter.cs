/*
 * Reads and writes LocalDate as a JSON string in Patterns.LocalDatePattern, the pattern
 * LocalDateInterval also uses for each bound; text the pattern rejects throws from
 * ParseResult.Value.
 */
using System;
using Newtonsoft.Json;

namespace NodaTime
{
    public class LocalDateJsonConverter : JsonConverter<LocalDate>
    {
        public override LocalDate ReadJson(JsonReader reader, Type objectType,
            LocalDate existingValue,
            bool hasExistingValue, JsonSerializer serializer)
        {
            return Patterns.LocalDatePattern.Parse(reader.Value.As<string>()).Value;
        }

        public override void WriteJson(JsonWriter writer, LocalDate value, JsonSerializer serializer)
        {
            writer.WriteValue(Patterns.LocalDatePattern.Format(value));
        }
    }
}
