/*
 * A package summary exchanged as JSON under the name "package". It carries identity, registration,
 * descriptive and instancing fields but not the startup and configuration details that PackageDto
 * adds. Newtonsoft attributes fix the snake_case keys and mark which keys a reader must find. Both
 * timestamps go through a millisecond-precision converter.
 */
using System;

using System.Json;
using System.Json.Serialization.ISO8601;

using Newtonsoft.Json;

namespace Brivimex.Service.Installer.Dto
{
    [Name("package")]
    public class PackageDigestDto
    {
        /// <summary>
        /// Required.Always makes Json.NET fail deserialization when this key is missing or null,
        /// and the same applies to every property marked this way.
        /// </summary>
        [JsonProperty("name", PropertyName = "name", Required = Required.Always)]
        public string Name { get; set; }

        [JsonProperty("path", PropertyName = "path", Required = Required.Always)]
        public string Path { get; set; }

        [JsonProperty("type", PropertyName = "type", Required = Required.Always)]
        public PackageType Type { get; set; }

        /// <summary>
        /// The custom converter decides the text format of this timestamp in place of Json.NET's
        /// default DateTimeOffset handling.
        /// </summary>
        [JsonProperty("registered_at", PropertyName = "registered_at", Required = Required.Always)]
        [JsonConverter(typeof(DateTimeOffsetWithMillisecondsConverter))]
        public DateTimeOffset RegisteredAt { get; set; }

        [JsonProperty("registered_by", PropertyName = "registered_by", Required = Required.Always)]
        public EntityNameTitle RegisteredBy { get; set; }

        [JsonProperty("title", PropertyName = "title", Required = Required.Always)]
        public string Title { get; set; }

        [JsonProperty("description", PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty("categories", PropertyName = "categories", Required = Required.Always)]
        public LocalizedCategoriesSet Categories { get; set; }
        
        /// <summary>
        /// This key is optional, but DateTimeOffset is a value type. An absent key therefore leaves
        /// default(DateTimeOffset), not null.
        /// </summary>
        [JsonProperty("assembled_at", PropertyName = "assembled_at")]
        [JsonConverter(typeof(DateTimeOffsetWithMillisecondsConverter))]
        public DateTimeOffset AssembledAt { get; set; }

        [JsonProperty("version", PropertyName = "version")]
        public Version Version { get; set; }

        [JsonProperty("multiple_instance", PropertyName = "multiple_instance", Required = Required.Always)]
        public bool MultipleInstance { get; set; }

        [JsonProperty("multiple_registration", PropertyName = "multiple_registration", Required = Required.Always)]
        public bool MultipleRegistration { get; set; }
    }
}
