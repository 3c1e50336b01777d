/*
 * Represents a LocalizedCategoriesSet in JSON as a list of NameLocalizedTitle items. Writing
 * serializes ToNameLocalizedTitleList, and reading deserializes that list and wraps it, both
 * through the calling serializer and its settings.
 */
using Newtonsoft.Json;

using Brivimex;

using System.Collections.Generic;

namespace System.Json.Serialization
{
    public class LocalizedCategoriesSetJsonConverter : JsonConverter<LocalizedCategoriesSet>
    {
        public override LocalizedCategoriesSet ReadJson(JsonReader reader, Type objectType, LocalizedCategoriesSet existingValue, bool hasExistingValue, JsonSerializer serializer) => new LocalizedCategoriesSet(serializer.Deserialize<List<NameLocalizedTitle>>(reader));

        public override void WriteJson(JsonWriter writer, LocalizedCategoriesSet value, JsonSerializer serializer) => serializer.Serialize(writer, value.ToNameLocalizedTitleList());
    }
}
