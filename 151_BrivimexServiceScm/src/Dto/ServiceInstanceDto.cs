using Newtonsoft.Json;


namespace Brivimex.Service.Scm.Dto
{
    /// <summary>
    /// Service instance DTO
    /// </summary>
    public class ServiceInstanceDto
    {
        /// <summary>
        /// Name of service
        /// </summary>
        [JsonProperty(PropertyName = "name", Required = Required.Always)]
        public string Name { get; set; }

        /// <summary>
        /// ID of service instance
        /// </summary>
        [JsonProperty(PropertyName = "instance_id", Required = Required.Always)]
        public string InstanceID { get; set; }
    }
}
