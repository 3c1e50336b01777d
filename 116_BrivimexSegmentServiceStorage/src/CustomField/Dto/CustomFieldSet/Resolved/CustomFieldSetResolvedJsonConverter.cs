/*
 * Reads and writes CustomFieldSetResolvedDto through a settable StorageDto that has only id and
 * groups. Title is not in StorageDto, so it is never written. A deserialized instance keeps the
 * default Title.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet.Resolved
{
    public class CustomFieldSetResolvedJsonConverter : JsonConverter<CustomFieldSetResolvedDto>
    {
        public override CustomFieldSetResolvedDto ReadJson(JsonReader reader, Type objectType,
            CustomFieldSetResolvedDto? existingValue, bool hasExistingValue,
            JsonSerializer serializer)
        {
            var storageDto = serializer.Deserialize<StorageDto>(reader)!;
            // Only id and groups reach the constructor. No title is applied here.
            return new CustomFieldSetResolvedDto(storageDto.Id, storageDto.Groups);
        }

        public override void WriteJson(JsonWriter writer, CustomFieldSetResolvedDto? value,
            JsonSerializer serializer)
        {
            // This copies Id and the groups into the storage object. Serializing that object
            // avoids recursing into this converter, because it has no converter attribute.
            var storageDto = new StorageDto
            {
                Id = value.Id,
                Groups = value.Groups.ToList()
            };
            serializer.Serialize(writer, storageDto);
        }

        /// <summary>
        /// Mutable mirror used only for the JSON round trip. Both keys are required when reading.
        /// </summary>
        public class StorageDto
        {
            [JsonProperty(PropertyName = "id")]
            [JsonRequired]
            public string Id { get; set; } = null!;

            [JsonProperty(PropertyName = "groups")]
            [JsonRequired]
            public List<CustomFieldSetGroupResolvedDto> Groups { get; set; } = null!;
        }
    }
}
