using Newtonsoft.Json;


namespace Brivimex.Service.Scm.Dto
{
    /// <summary>
    /// Service mutation DTO
    /// </summary>
    public class ServiceMutationDto: MutationDto
    {
        /// <summary>
        /// Gets or sets service name
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
    }
}
