/*
 * Writes an ApiQualifiedName as its ToString text and reads the token's value as a string, which
 * the return type accepts only through an implicit conversion from string.
 */
using Newtonsoft.Json;

using Brivimex.API;
using Brivimex.Event.Verbalized;


namespace System.Json.Serialization
{
    public class ApiQualifiedNameJsonConverter : JsonConverter<ApiQualifiedName>
    {
        public override ApiQualifiedName ReadJson(JsonReader reader, Type objectType, ApiQualifiedName existingValue, bool hasExistingValue, JsonSerializer serializer) => reader.Value.As<string>();

        public override void WriteJson(JsonWriter writer, ApiQualifiedName value, JsonSerializer serializer) => writer.WriteValue(value.ToString());
    }
}
