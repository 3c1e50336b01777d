/*
 * Serializes UserPermissions in the same array shape, but stores names and values as strings. When
 * reading, any pair whose strings do not parse to known enum members is dropped. Any exception
 * during reading yields an empty UserPermissions instead of an error. Writing turns each enum into
 * a string through ToSerializationString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Brivimex.Authorization
{
    public class UserPrincipalUserPermissionsJsonConverter : JsonConverter<UserPermissions>
    {
        public override UserPermissions ReadJson(JsonReader reader, Type objectType, UserPermissions existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            try
            {
                var permissions
                    = serializer.Deserialize<List<ItemStorage>>(reader)
                        .With(x =>
                        {
                            var typedPermissions = new List<(PermissionType, PermissionActionType)>();
                            foreach (var item in x)
                            {
                                // Both strings must parse for the pair to be kept. For example, an
                                // unknown name paired with a valid value is skipped without error.
                                if (item.Name.TryToEnum<PermissionType>(out var plainPermissionType) && item.Value.TryToEnum<PermissionActionType>(out var plainPermissionActionType))
                                {
                                    typedPermissions.Add((plainPermissionType, plainPermissionActionType));
                                }
                            }

                            return typedPermissions;
                        });

                return new UserPermissions(permissions);
            }
            catch
            {
                // ignored
            }

            // Reached only when reading threw, for example on malformed JSON or a missing required
            // field. The caller gets an empty set rather than null or an exception.
            return new UserPermissions();
        }

        public override void WriteJson(JsonWriter writer, UserPermissions value, JsonSerializer serializer)
        {
            var items
                = value
                    .Select(x => new ItemStorage {
                        Name = x.Key.ToSerializationString(),
                        Value = x.Value.ToSerializationString()
                    })
                    .ToList();
            
            serializer.Serialize(writer, items);
        }

        /// <summary>
        /// Plain strings here let unknown enum names deserialize without throwing, so they can be
        /// filtered out afterwards.
        /// </summary>
        public class ItemStorage
        {
            [JsonProperty(PropertyName = "name"), JsonRequired]
            public string Name { get; set; }
            
            [JsonProperty(PropertyName = "value"), JsonRequired]
            public string Value { get; set; }
        }
    }
}
