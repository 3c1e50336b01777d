/*
 * Stores a flags enum as a JSON array of strings. Reading converts each string with ToEnum and
 * combines them with FoldFlags, and writing serializes UnfoldFlags of the value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace System.Json.Serialization
{
  public class EnumFlagsJsonConverter<T> : JsonConverter<T> where T : Enum
  {
    public override T ReadJson(JsonReader reader, Type objectType, T existingValue, Boolean hasExistingValue, JsonSerializer serializer) =>
      Enum<T>.FoldFlags(serializer.Deserialize<List<String>>(reader).Select(x => x.ToEnum<T>()));

    public override void WriteJson(JsonWriter writer, T value, JsonSerializer serializer) => serializer.Serialize(writer, Enum<T>.UnfoldFlags(value));
  }
}
