/*
 * Stores a DeviceSignature as its colon-separated string; reading converts the token's string
 * implicitly through DeviceSignature.Parse, so blank text gives the default value.
 */
using Newtonsoft.Json;


namespace System.Json.Serialization
{
    public class DeviceSignatureJsonConverter : JsonConverter<Brivimex.DeviceSignature>
    {
        public override Brivimex.DeviceSignature ReadJson(JsonReader reader, Type objectType, Brivimex.DeviceSignature existingValue, bool hasExistingValue, JsonSerializer serializer) => reader.Value.As<string>();

        public override void WriteJson(JsonWriter writer, Brivimex.DeviceSignature value, JsonSerializer serializer) => writer.WriteValue(value.ToString());
    }
}
