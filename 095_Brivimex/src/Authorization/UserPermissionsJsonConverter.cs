/*
 * Serializes UserPermissions as a JSON array of objects with enum-typed "name" and "value" fields,
 * read and written through ItemStorage. Both fields are JsonRequired, so an item missing either
 * one makes deserialization fail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Brivimex.Authorization
{
    public class UserPermissionsJsonConverter : JsonConverter<UserPermissions>
    {
        public override UserPermissions ReadJson(JsonReader reader, Type objectType, UserPermissions existingValue,
            bool hasExistingValue, JsonSerializer serializer)
        {
            // Pairs pass through the constructor, so a later item with the same name overwrites an
            // earlier one.
            return new UserPermissions(
                (from item in serializer.Deserialize<List<ItemStorage>>(reader)
                    select (item.Name, item.Value)));
        }

        public override void WriteJson(JsonWriter writer, UserPermissions value, JsonSerializer serializer)
        {
            var items
                = value
                    .Select(x => new ItemStorage {
                        Name = x.Key,
                        Value = x.Value
                    })
                    .ToList();
            
            serializer.Serialize(writer, items);
        }

        public class ItemStorage
        {
            [JsonProperty(PropertyName = "name"), JsonRequired]
            public PermissionType Name { get; set; }
            
            [JsonProperty(PropertyName = "value"), JsonRequired]
            public PermissionActionType Value { get; set; }
        }
    }
}
