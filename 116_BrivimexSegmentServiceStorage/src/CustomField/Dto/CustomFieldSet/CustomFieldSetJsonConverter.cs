/*
 * Reads and writes CustomFieldSetSchemaDto through the nested StorageDto, whose members are all
 * settable. The schema type has get-only Id and Groups, and a constructor parameter named schema
 * that does not match the "field_set_schema" key. The converter does the copying in both
 * directions so the JSON keys stay id, title, groups and field_set_schema.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet
{
    public class CustomFieldSetJsonConverter : JsonConverter<CustomFieldSetSchemaDto>
    {
        public override CustomFieldSetSchemaDto ReadJson(JsonReader reader, Type objectType,
            CustomFieldSetSchemaDto? existingValue, bool hasExistingValue,
            JsonSerializer serializer)
        {
            // Deserializing StorageDto, not the schema type, keeps this converter from being
            // invoked again for the same object.
            var storageDto = serializer.Deserialize<StorageDto>(reader)!;
            // Id, groups and schema go through the constructor. Title has a setter, so it is
            // applied in the initializer afterwards.
            return new CustomFieldSetSchemaDto(storageDto.Id, storageDto.Groups, storageDto.FieldSetSchema) {Title = storageDto.Title};
        }

        public override void WriteJson(JsonWriter writer, CustomFieldSetSchemaDto? value,
            JsonSerializer serializer)
        {
            // Groups is copied with ToList into the storage object. FieldSetSchema is passed as
            // the same JObject reference.
            var storageDto = new StorageDto
            {
                Id = value.Id,
                Title = value.Title,
                Groups = value.Groups.ToList(),
                FieldSetSchema = value.FieldSetSchema
            };
            // StorageDto has no converter attribute, so this call serializes it with default rules
            // instead of re-entering WriteJson.
            serializer.Serialize(writer, storageDto);
        }

        /// <summary>
        /// Mutable mirror of the schema DTO used only for the JSON round trip. Id, title and groups
        /// are required when reading, while field_set_schema may be absent and then becomes null.
        /// </summary>
        public class StorageDto
        {
            [JsonProperty(PropertyName = "id")]
            [JsonRequired]
            public string Id { get; set; } = null!;

            [JsonProperty(PropertyName = "title")]
            [JsonRequired]
            public string Title { get; set; } = null!;

            [JsonProperty(PropertyName = "groups")]
            [JsonRequired]
            public List<CustomFieldSetGroupDto> Groups { get; set; } = null!;

            [JsonProperty(PropertyName = "field_set_schema")]
            public Newtonsoft.Json.Linq.JObject? FieldSetSchema { get; set; }
        }
    }
}
