using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Brivimex.Service.Scm.Dto
{
    /// <summary>
    /// Service start DTO
    /// </summary>
    public class ServiceStartDto
    {
        /// <summary>
        /// Service name
        /// </summary>
        [JsonProperty(PropertyName = "name", Required = Required.Always)]
        public string Name { get; set; }

        /// <summary>
        /// Run arguments
        /// </summary>
        [JsonProperty(PropertyName = "args")]
        public JObject Arguments { get; set; }
    }
}
