/*
 * Writes IPAddress values as their ToString text and reads them by loading the token and passing
 * its text to ToIPAddress.
 */
using System.Net;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace System.Json.Serialization
{
  public class IPAddressJsonConverter : JsonConverter<Net.IPAddress>
  {
    public override Net.IPAddress ReadJson(JsonReader reader, Type objectType, Net.IPAddress existingValue, Boolean hasExistingValue,
                                           JsonSerializer serializer) => JToken.Load(reader).ToString().ToIPAddress();

    /// <summary>
    /// The address is written as a quoted JSON string.
    /// </summary>
    public override void WriteJson(JsonWriter writer, Net.IPAddress value, JsonSerializer serializer) => JToken.FromObject(value.ToString()).WriteTo(writer);
  }
}
