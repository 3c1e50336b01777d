using JetBrains.Annotations;
using Newtonsoft.Json;

namespace Brivimex.AccessPoint.Commands
{
    /// <summary>
    /// Argumenty pobrania punktu przejścia.
    /// </summary>
    [PublicAPI]
    [Name("get")]
    public class AccessPointGetArguments
    {
        /// <summary>
        /// Czy dołączyć schemat konfiguracji.
        /// </summary>
        [JsonProperty(PropertyName = "include_configuration_schema")]
        public bool IncludeConfigurationSchema { get; set; }
    }
}
