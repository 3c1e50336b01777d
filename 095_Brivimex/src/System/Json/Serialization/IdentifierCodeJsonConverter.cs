/*
 * Stores an IdentifierCode as its ToString text and reads it back by passing the token's string
 * value to the IdentifierCode constructor, not through an implicit conversion.
 */
using Newtonsoft.Json;

using Brivimex.AccessControl;


namespace System.Json.Serialization
{
    public class IdentifierCodeJsonConverter : JsonConverter<IdentifierCode>
    {
        public override IdentifierCode ReadJson(JsonReader reader, Type objectType, IdentifierCode existingValue, bool hasExistingValue, JsonSerializer serializer) => new IdentifierCode(reader.Value.As<string>());

        public override void WriteJson(JsonWriter writer, IdentifierCode value, JsonSerializer serializer)
        {
            writer.WriteValue(value.ToString());
        }
    }
}
