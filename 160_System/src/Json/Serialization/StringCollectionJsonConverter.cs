/*
 * Maps a StringCollection to a plain JSON array through a List<string>. A JSON null deserializes
 * to a null list, which is returned as null rather than as an empty collection.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace System.Json.Serialization
{
    public class StringCollectionJsonConverter : JsonConverter<StringCollection>
    {
        public override StringCollection ReadJson(JsonReader reader, Type objectType, StringCollection existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            var deserialized = serializer.Deserialize<List<string>>(reader);
            return deserialized.IsNotNull() ? new StringCollection(deserialized) : default;
        }

        public override void WriteJson(JsonWriter writer, StringCollection value, JsonSerializer serializer) => serializer.Serialize(writer, value.ToList());
    }
}
