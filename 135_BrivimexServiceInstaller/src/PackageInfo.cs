/*
 * The shape of a package's package_info.json file as read by PackageScanner. It differs from
 * PackageDto in several ways. Title, description and schema path are LocalizedString. AssembledAt
 * has no millisecond converter. Path is optional. ServiceAutoregisterAs has no default-value
 * handling. The extension methods turn the package's relative locations into concrete results: a
 * default configuration object, and the start target resolved against the package directory.
 */
using System;

using System.Json;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Service.Installer
{
    public class PackageInfo
    {
        [JsonProperty("name", PropertyName = "name", Required = Required.Always)]
        public string Name { get; set; }

        /// <summary>
        /// Optional here because PackageScanner overwrites it with the package directory after
        /// every successful read. Any value in the file is discarded.
        /// </summary>
        [JsonProperty("path", PropertyName = "path")]
        public string Path { get; set; }

        [JsonProperty("type", PropertyName = "type", Required = Required.Always)]
        public PackageType Type { get; set; }

        [JsonProperty("title", PropertyName = "title", Required = Required.Always)]
        public LocalizedString Title { get; set; }

        [JsonProperty("description", PropertyName = "description")]
        public LocalizedString Description { get; set; }

        [JsonProperty("categories", PropertyName = "categories", Required = Required.Always)]
        public LocalizedCategoriesSet Categories { get; set; }

        [JsonProperty("assembled_at", PropertyName = "assembled_at")]
        public DateTimeOffset AssembledAt { get; set; }

        [JsonProperty("version", PropertyName = "version")]
        public Version Version { get; set; }

        [JsonProperty("multiple_instance", PropertyName = "multiple_instance", Required = Required.Always)]
        public bool MultipleInstance { get; set; }

        [JsonProperty("multiple_registration", PropertyName = "multiple_registration", Required = Required.Always)]
        public bool MultipleRegistration { get; set; }

        [JsonProperty("data_directory", PropertyName = "data_directory")]
        public string DataDirectory { get; set; }

        [JsonProperty("configuration_path", PropertyName = "configuration_path")]
        public string ConfigurationPath { get; set; }

        /// <summary>
        /// Typed LocalizedString here, unlike the plain string used in PackageDto.
        /// </summary>
        [JsonProperty("configuration_schema_path", PropertyName = "configuration_schema_path")]
        public LocalizedString ConfigurationSchemaPath { get; set; }

        [JsonProperty("start", PropertyName = "start", Required = Required.Always)]
        public Startup Start { get; set; }

        [JsonProperty("service_autoregister_as", PropertyName = "service_autoregister_as")]
        public ServiceAutoregisterType ServiceAutoregisterAs { get; set; }
    }

    public static class Xtensions
    {
        /// <summary>
        /// Reads the package's default configuration. It returns null when ConfigurationPath is
        /// blank or the resolved file is missing. Path must already be set, for example by
        /// PackageScanner, so that EnsureAbsolutePath has a base.
        /// </summary>
        public static JObject ConfigurationDefaultGet(this PackageInfo @this)
        {
            if (@this.ConfigurationPath.IsNullOrWhitespace()) return null;

            var fullPath = System.IO.Files.EnsureAbsolutePath(@this.ConfigurationPath, @this.Path);

            return System.IO.File.Exists(fullPath)
                ? System.Json.Serialization.Json.FromJsonFile(fullPath).As<JObject>()
                : null;
        }

        /// <summary>
        /// Start is dereferenced without a check. This relies on the Required.Always rule that
        /// deserialization enforces, so a PackageInfo built in code must set Start first.
        /// </summary>
        public static string StartTargetResolvedGet(this PackageInfo @this)
            => System.IO.Files.EnsureAbsoluteIfRelativePath(@this.Start.Target, @this.Path);
    }

}
