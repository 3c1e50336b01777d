/*
 * Passes a JSON object through as its raw JSON text.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace System.Json.Serialization
{
    public class ObjectToStringJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => objectType == typeof(JTokenType);

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var token = JToken.Load(reader);
            // Only an object token yields text; every other token reads as null.
            return token.Type == JTokenType.Object ? token.ToString() : default;
        }

        /// <summary>
        /// The string is written raw without escaping, so it must already be valid JSON.
        /// </summary>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => writer.WriteRawValue(value.ToString());
    }
}
