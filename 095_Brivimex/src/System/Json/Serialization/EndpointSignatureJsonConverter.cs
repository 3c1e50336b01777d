/*
 * Stores an EndpointSignature as its ToString text; reading takes the token's value as a string
 * and relies on an implicit conversion from string to EndpointSignature.
 */
using Newtonsoft.Json;


namespace System.Json.Serialization
{
    public class EndpointSignatureJsonConverter : JsonConverter<Brivimex.EndpointSignature>
    {
        public override Brivimex.EndpointSignature ReadJson(JsonReader reader, Type objectType, Brivimex.EndpointSignature existingValue, bool hasExistingValue, JsonSerializer serializer) => reader.Value.As<string>();

        public override void WriteJson(JsonWriter writer, Brivimex.EndpointSignature value, JsonSerializer serializer) => writer.WriteValue(value.ToString());
    }
}
