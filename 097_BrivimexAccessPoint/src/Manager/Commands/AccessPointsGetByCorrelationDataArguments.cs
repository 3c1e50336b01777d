using Newtonsoft.Json;
using System.Json.Serialization;

namespace Brivimex.AccessPoint.Manager.Commands
{
    /// <summary>
    /// The command arguments for.
    /// </summary>
    /// <remarks>
    /// Command: <see cref="AccessPointManagerBaseAPI.Commands.AccessPointsGetByCorrelationData"/>.
    /// </remarks>
    [Name(AccessPointManagerBaseAPI.Commands.AccessPointsGetByCorrelationData)]
    public class AccessPointsGetByCorrelationDataArguments : EntityCorrelationData
    {
        /// <summary>
        /// Creates a new <see cref="AccessPointsGetByCorrelationDataArguments"/> object with the specified data.
        /// </summary>
        /// <typeparam name="TData">
        /// The type of the data.
        /// </typeparam>
        /// <param name="data">
        /// The correlation data.
        /// </param>
        public static AccessPointsGetByCorrelationDataArguments Create<TData>(TData data)
            => new AccessPointsGetByCorrelationDataArguments() { CorrelationData = data.ToJson() };

        /// <summary>
        /// Indicates if the schema of the <see cref="Dto.AccessPointCapabilitiesDto.Configuration"/> property should be included in the command result.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if the <see cref="Dto.AccessPointCapabilitiesDto.Configuration"/> schema should be retrieved in the command response; otherwise, <see langword="false"/>. Default is <c>false</c>.
        /// </value>
        /// <remarks>
        /// NOTE: Some clients may not need to retrieve a schema for the <see cref="Dto.AccessPointCapabilitiesDto.Configuration"/> property, including it as part of the command response would only generate an unnecessary overhead.
        /// </remarks>
        [JsonProperty(PropertyName = "include_configuration_schema")]
        public bool IncludeConfigurationSchema { get; set; }
    }
}
