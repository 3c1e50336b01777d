/*
 * Stores an IPEndPoint as its ToString text, in address:port form with IPv6 addresses in brackets,
 * and reads the string back with ToIPEndPoint.
 */
using System.Net;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace System.Json.Serialization
{
  public class IPEndPointJsonConverter : JsonConverter<Net.IPEndPoint>
  {
    public override Net.IPEndPoint ReadJson(JsonReader reader, Type objectType, Net.IPEndPoint existingValue, bool hasExistingValue, JsonSerializer serializer) =>
      reader.Value.As<String>().ToIPEndPoint();

    public override void WriteJson(JsonWriter writer, Net.IPEndPoint value, JsonSerializer serializer) => writer.WriteValue(value.ToString());
  }
}
