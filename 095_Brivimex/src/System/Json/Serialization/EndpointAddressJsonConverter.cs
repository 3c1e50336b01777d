/*
 * Stores an EndpointAddress as its ToString text and reads it back from the token's string through
 * the implicit string-to-EndpointAddress conversion that the return type requires.
 */
using Newtonsoft.Json;


namespace System.Json.Serialization
{
    public class EndpointAddressJsonConverter : JsonConverter<Brivimex.EndpointAddress>
    {
        public override Brivimex.EndpointAddress ReadJson(JsonReader reader, Type objectType, Brivimex.EndpointAddress existingValue, bool hasExistingValue, JsonSerializer serializer) => reader.Value.As<string>();

        public override void WriteJson(JsonWriter writer, Brivimex.EndpointAddress value, JsonSerializer serializer) => writer.WriteValue(value.ToString());
    }
}
