using Newtonsoft.Json;


namespace Brivimex.Service.Scm.Dto
{
    /// <summary>
    /// Service stop DTO
    /// </summary>
    public class ServiceStopDto
    {
        /// <summary>
        /// Service name
        /// </summary>
        [JsonProperty(PropertyName = "name", Required = Required.Always)]
        public string Name { get; set; }

        /// <summary>
        /// ID of service instance to be stopped
        /// </summary>
        [JsonProperty(PropertyName = "instance_id")]
        public string InstanceID { get; set; }
    }
}
