/*
 * Stores a SHA256Hash as a JSON string: writing uses its ToString text, and reading passes the
 * token's string back to the constructor.
 */
using Newtonsoft.Json;
using System;
using System.Security.Cryptography;

namespace System.Json.Serialization
{
    public class SHA256HashJsonConverter : JsonConverter<SHA256Hash>
    {
        public override SHA256Hash ReadJson(JsonReader reader, Type objectType, SHA256Hash existingValue, bool hasExistingValue, JsonSerializer serializer) => new SHA256Hash(reader.Value.As<string>());

        public override void WriteJson(JsonWriter writer, SHA256Hash value, JsonSerializer serializer) => writer.WriteValue(value.ToString());
    }
}
