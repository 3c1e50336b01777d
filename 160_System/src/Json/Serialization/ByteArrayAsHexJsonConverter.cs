/*
 * Maps byte arrays to hex JSON strings with ToHexString and reads them back from the token's text
 * with HexToByteArray.
 */
using Newtonsoft.Json;

namespace System.Json.Serialization
{
  public class ByteArrayAsHexJsonConverter : JsonConverter<byte[]>
  {
    public override byte[] ReadJson(JsonReader reader, Type objectType, byte[] existingValue, bool hasExistingValue, JsonSerializer serializer) =>
      reader.Value.As<String>().HexToByteArray();

    public override void WriteJson(JsonWriter writer, byte[] value, JsonSerializer serializer)
    {
      // Null arrays are written as JSON null, not as an empty string.
      if (value.IsNotNull()) {
        writer.WriteValue(value.ToHexString());
      } else {
        writer.WriteNull();
      }
    }
  }
}
