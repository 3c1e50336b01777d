/*
 * Stores a TypeClass as its ToString text and reads it back from the token's string through an
 * implicit conversion from string to TypeClass.
 */
using Newtonsoft.Json;


namespace System.Json.Serialization
{
    public class TypeClassJsonConverter : JsonConverter<Brivimex.TypeClass>
    {
        public override Brivimex.TypeClass ReadJson(JsonReader reader, Type objectType, Brivimex.TypeClass existingValue, bool hasExistingValue, JsonSerializer serializer) => reader.Value.As<string>();

        public override void WriteJson(JsonWriter writer, Brivimex.TypeClass value, JsonSerializer serializer) => writer.WriteValue(value.ToString());
    }
}
