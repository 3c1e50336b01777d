/*
 * Writes an enum as its Int32 value and reads it back through Enum<T>.FromValue.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace System.Json.Serialization
{
  public class EnumAsValueJsonConverter<T> : JsonConverter<T> where T : Enum
  {
    /// <summary>
    /// The unbox needs the reader to hold an Int64, which Json.NET uses for integer tokens.
    /// </summary>
    public override T ReadJson(JsonReader reader, Type objectType, T existingValue, bool hasExistingValue, JsonSerializer serializer) =>
      Enum<T>.FromValue((Int32)(Int64)reader.Value);

    public override void WriteJson(JsonWriter writer, T value, JsonSerializer serializer) => writer.WriteValue(Convert.ToInt32(value));
  }
}
