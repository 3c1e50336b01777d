/*
 * Converts a LocalizedJObject, a set of JObject values keyed by culture, to and from a JSON object
 * whose property names are culture names. A single invariant-culture value is written bare, and an
 * object whose keys are not all cultures reads back as one unlocalized value.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Globalization;
using System.Linq;

namespace System.Json.Serialization.Converters
{
    public class LocalizedJObjectJsonConverter : JsonConverter<LocalizedJObject>
    {
        public override LocalizedJObject ReadJson(JsonReader reader, Type objectType, LocalizedJObject existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            // Only a JSON object is accepted; any other token throws.
            if (reader.TokenType != JsonToken.StartObject) throw new JsonSerializationException("invalid value");

            var jobject = serializer.Deserialize<JObject>(reader);
            var result = new LocalizedJObject();
            try
            {
                foreach (var property in jobject.Properties())
                {
                    // A single property name that is not a culture ends the loop, and the whole
                    // object is then kept as one value under the default culture.
                    var culture = CultureInfo.GetCultureInfo(property.Name);
                    result.SetValue(property.Value.As<JObject>(), culture);
                }

                return result;
            }
            catch (CultureNotFoundException)
            {
                return LocalizedJObject.Builder.WithValue(jobject, default).Build();
            }
        }

        public override void WriteJson(JsonWriter writer, LocalizedJObject value, JsonSerializer serializer)
        {
            if (value.Values.Count == 1)
            {
                var single = value.Values.First();
                if (single.Key == CultureInfo.InvariantCulture)
                {
                    serializer.Serialize(writer, single.Value);
                    return;
                }
            }

            var container = new JObject();
            // Keys use the two-letter language name, so en-US is written as "en".
            foreach (var pair in value.Values) container[pair.Key.TwoLetterISOLanguageName] = pair.Value;

            serializer.Serialize(writer, container);
        }
    }
}
