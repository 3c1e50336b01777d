using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Brivimex.Service.Scm.Dto
{
    /// <summary>
    /// Service register DTO
    /// </summary>
    public class ServiceRegisterDto
    {
        /// <summary>
        /// Gets or sets package name
        /// </summary>
        [JsonProperty(PropertyName = "package_name", Required = Required.Always)]
        public string PackageName { get; set; }

        /// <summary>
        /// Gets or sets service desired name
        /// </summary>
        [JsonProperty(PropertyName = "desired_name")]
        public string DesiredServiceName { get; set; }

        /// <summary>
        /// Gets or sets service title
        /// </summary>
        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets service description
        /// </summary>
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets startup type
        /// </summary>
        [JsonProperty(PropertyName = "startup")]
        public ServiceStartupType Startup { get; set; } = ServiceStartupType.Manual;

        /// <summary>
        /// Gets or sets correlation data
        /// </summary>
        [JsonProperty(PropertyName = "correlation_data")]
        public JToken CorrelationData { get; set; }
    }
}
