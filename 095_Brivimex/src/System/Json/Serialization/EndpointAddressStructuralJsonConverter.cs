/*
 * Reads and writes an EndpointAddress as a single string, in the same way as the plain
 * EndpointAddress converter.
 */
using Newtonsoft.Json;


namespace System.Json.Serialization
{
    public class EndpointAddressStructuralJsonConverter : JsonConverter<Brivimex.EndpointAddress>
    {
        public class Storage
        {
            /// <summary>
            /// JsonRequired makes Json.NET throw when Storage is deserialized from an object that
            /// lacks this property; Namespace is required in the same way.
            /// </summary>
            [JsonRequired]
            [JsonProperty(PropertyName = "node")]
            public string Node { get; set; }

            [JsonRequired]
            [JsonProperty(PropertyName = "namespace")]
            public string Namespace { get; set; }
        }

        public override Brivimex.EndpointAddress ReadJson(JsonReader reader, Type objectType, Brivimex.EndpointAddress existingValue, bool hasExistingValue, JsonSerializer serializer) => reader.Value.As<string>();

        public override void WriteJson(JsonWriter writer, Brivimex.EndpointAddress value, JsonSerializer serializer) => writer.WriteValue(value.ToString());
    }
}
