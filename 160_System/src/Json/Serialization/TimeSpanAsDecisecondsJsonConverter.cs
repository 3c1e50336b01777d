/*
 * Stores a TimeSpan as a whole count of tenths of a second. Math.Round rounds half to even, so
 * 1.25 s writes 12, and 12 reads back as 1.2 s.
 */
using Newtonsoft.Json;
using System;

namespace System.Json.Serialization
{
    public class TimeSpanAsDecisecondsJsonConverter : JsonConverter<TimeSpan>
    {
        public override TimeSpan ReadJson(JsonReader reader, Type objectType, TimeSpan existingValue, bool hasExistingValue, JsonSerializer serializer) => TimeSpan.FromMilliseconds((long)reader.Value * 100);

        public override void WriteJson(JsonWriter writer, TimeSpan value, JsonSerializer serializer) => writer.WriteValue((int)Math.Round(value.TotalMilliseconds / 100));
    }
}
