/*
 * Writes a DateTimeOffsetInterval as its ToString text and parses it back with
 * DateTimeOffsetInterval.Parse, so round-tripping depends on Parse accepting that format.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace System.Json.Serialization
{
  public class DateTimeOffsetIntervalJsonConverter : JsonConverter<DateTimeOffsetInterval>
  {
    /// <summary>
    /// A non-string token gives null from the as cast before Parse is called.
    /// </summary>
    public override DateTimeOffsetInterval ReadJson(JsonReader reader, Type objectType, DateTimeOffsetInterval existingValue,
                                                    bool hasExistingValue, JsonSerializer serializer) =>
      DateTimeOffsetInterval.Parse(reader.Value as String);

    public override void WriteJson(JsonWriter writer, DateTimeOffsetInterval value, JsonSerializer serializer) => writer.WriteValue(value.ToString());
  }
}
