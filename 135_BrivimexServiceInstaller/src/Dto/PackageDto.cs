/*
 * The full package record sent in command responses and events. It repeats every digest field and
 * adds the data directory, the configuration and schema locations, the required startup
 * description and the service autoregistration kind. The extension class loads a package's
 * configuration schema on demand: it hands ConfigurationSchemaPath and the package Path to
 * EnsureAbsolutePath, then reads that file as a JSON object.
 */
using System;
using System.ComponentModel;

using System.Json;
using System.Json.Serialization.ISO8601;

using File = System.IO.File;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace Brivimex.Service.Installer.Dto
{
    [Name("package")]
    public class PackageDto
    {
        [JsonProperty("name", PropertyName = "name", Required = Required.Always)]
        public string Name { get; set; }

        [JsonProperty("path", PropertyName = "path", Required = Required.Always)]
        public string Path { get; set; }

        [JsonProperty("type", PropertyName = "type", Required = Required.Always)]
        public PackageType Type { get; set; }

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

        [JsonProperty("assembled_at", PropertyName = "assembled_at")]
        [JsonConverter(typeof(DateTimeOffsetWithMillisecondsConverter))]
        public DateTimeOffset AssembledAt { get; set; }

        [JsonProperty("version", PropertyName = "version")]
        public Version Version { get; set; }

        [JsonProperty("multiple_instance", PropertyName = "multiple_instance", Required = Required.Always)]
        public bool MultipleInstance { get; set; }
        
        [JsonProperty("multiple_registration", PropertyName = "multiple_registration", Required = Required.Always)]
        public bool MultipleRegistration { get; set; }

        /// <summary>
        /// The three location fields below are optional. A missing key leaves the property null.
        /// </summary>
        [JsonProperty("data_directory", PropertyName = "data_directory")]
        public string DataDirectory { get; set; }

        [JsonProperty("configuration_path", PropertyName = "configuration_path")]
        public string ConfigurationPath { get; set; }

        [JsonProperty("configuration_schema_path", PropertyName = "configuration_schema_path")]
        public string ConfigurationSchemaPath { get; set; }

        /// <summary>
        /// Required, so a deserialized PackageDto always has a Start object. Its own rules are in
        /// Startup.
        /// </summary>
        [JsonProperty("start", PropertyName = "start", Required = Required.Always)]
        public Startup Start { get; set; }
        
        /// <summary>
        /// IgnoreAndPopulate works in both directions. On writing, a value equal to Undefined is
        /// left out of the JSON. On reading, a missing key is filled with Undefined instead of the
        /// enum's zero value.
        /// </summary>
        [JsonProperty("service_autoregister_as", PropertyName = "service_autoregister_as", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        [DefaultValue(ServiceAutoregisterType.Undefined)]
        public ServiceAutoregisterType ServiceAutoregisterAs { get; set; }
    }

    public static class Xtensions
    {
        /// <summary>
        /// Returns null in two cases: no schema path is set, or the resolved file does not exist.
        /// Callers cannot tell these apart. Parsing is not inside a try, so any exception from
        /// FromJsonFile reaches the caller.
        /// </summary>
        public static JObject ConfigurationSchemaGet(this PackageDto @this)
        {
            // A null or whitespace path returns early without touching the file system.
            if (@this.ConfigurationSchemaPath.IsNullOrWhitespace()) return null;

            var fullPath = System.IO.Files.EnsureAbsolutePath(@this.ConfigurationSchemaPath, @this.Path);

            return File.Exists(fullPath)
                ? System.Json.Serialization.Json.FromJsonFile(fullPath).As<JObject>()
                : null;
        }
    }

}
