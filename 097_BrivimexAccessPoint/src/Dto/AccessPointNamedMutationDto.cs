using JetBrains.Annotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.AccessPoint.Dto
{
    /// <summary>
    /// Zmiany do wykonania na punkcie przejścia identyfikowanego nazwą.
    /// </summary>
    [PublicAPI]
    public class AccessPointNamedMutationDto: AccessPointMutationDto
    {
        /// <summary>
        /// Identyfikator modyfikowanego punktu przejścia.
        /// </summary>
        [JsonProperty(PropertyName = "name"), JsonRequired]
        public string Name { get; set; }
    }
}
