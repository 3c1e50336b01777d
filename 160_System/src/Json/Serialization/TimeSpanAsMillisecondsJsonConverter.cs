/*
 * Stores a TimeSpan as whole milliseconds. Reading needs the reader's integer value to be boxed as
 * a long for the unboxing cast.
 */
using Newtonsoft.Json;
using System;

namespace System.Json.Serialization
{
    public class TimeSpanAsMillisecondsJsonConverter : JsonConverter<TimeSpan>
    {
        public override TimeSpan ReadJson(JsonReader reader, Type objectType, TimeSpan existingValue, bool hasExistingValue, JsonSerializer serializer) => TimeSpan.FromMilliseconds((long)reader.Value);

        public override void WriteJson(JsonWriter writer, TimeSpan value, JsonSerializer serializer) => writer.WriteValue(value.TotalMilliseconds.ToLong());
    }
}
