/*
 * Stores a NameInstance as its ToString text and reads it back from the token's string through an
 * implicit conversion from string to NameInstance.
 */
using Newtonsoft.Json;


namespace System.Json.Serialization
{
    public class NameInstanceJsonConverter : JsonConverter<Brivimex.NameInstance>
    {
        public override Brivimex.NameInstance ReadJson(JsonReader reader, Type objectType, Brivimex.NameInstance existingValue, bool hasExistingValue, JsonSerializer serializer) => reader.Value.As<string>();

        public override void WriteJson(JsonWriter writer, Brivimex.NameInstance value, JsonSerializer serializer) => writer.WriteValue(value.ToString());
    }
}
