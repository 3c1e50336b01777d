using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace System.Json.Serialization
{
    /// <summary>
    /// Reads and writes the raw value as it stands: a plain string or an object of languages.
    /// </summary>
    public class LocalizedStringJsonConverter : JsonConverter<LocalizedString>
    {
        public override LocalizedString ReadJson(JsonReader reader, Type objectType, LocalizedString existingValue, bool hasExistingValue, JsonSerializer serializer)
            => reader.TokenType == JsonToken.Null ? null : new LocalizedString { ValueRaw = JToken.Load(reader) };

        public override void WriteJson(JsonWriter writer, LocalizedString value, JsonSerializer serializer)
        {
            if (value?.ValueRaw is null) writer.WriteNull();
            else value.ValueRaw.WriteTo(writer);
        }
    }

    internal class LocalizedStringJsonShouldSerialize : JsonShouldSerialize<LocalizedString>
    {
        /// <summary>
        /// Omits the property when it holds no value.
        /// </summary>
        public override bool ShouldSerialize(LocalizedString value) => value?.ValueRaw.IsNotNull() ?? false;
    }
}
