using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Brivimex.Service.Installer;
using Brivimex.Service.Installer.Dto;
using System;
using System.Json.Serialization.ISO8601;


namespace Brivimex.Service.Scm.Dto
{
    /// <summary>
    /// ServiceDigestDto
    /// </summary>
    [Name("service")]
    public class ServiceDigestDto
    {
        /// <summary>
        /// Name
        /// </summary>
        [JsonProperty(PropertyName = "name", Required = Required.Always)]
        public string Name { get; set; }

        /// <summary>
        /// Package
        /// </summary>
        [JsonProperty(PropertyName = "package", Required = Required.Always)]
        public PackageDigestDto Package { get; set; }

        /// <summary>
        /// Registration time.
        /// </summary>
        [JsonProperty(PropertyName = "registered_at")]
        [JsonConverter(typeof(DateTimeOffsetWithMillisecondsConverter))]
        public DateTimeOffset RegisteredAt { get; set; }

        /// <summary>
        /// Registered by
        /// </summary>
        [JsonProperty(PropertyName = "registered_by")]
        public EntityNameTitle RegisteredBy { get; set; }

        /// <summary>
        /// Title
        /// </summary>
        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        /// <summary>
        /// Startup type
        /// </summary>
        [JsonProperty(PropertyName = "startup", Required = Required.Always)]
        public ServiceStartupType Startup { get; set; }

        /// <summary>
        /// Correlation data
        /// </summary>
        [JsonProperty(PropertyName = "correlation_data")]
        public JToken CorrelationData { get; set; }
    }
}
