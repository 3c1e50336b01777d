using Newtonsoft.Json;

namespace Brivimex.AccessPoint.Manager.Commands
{
    /// <summary>
    /// The command arguments for.
    /// </summary>
    /// <remarks>
    /// Command: <see cref="AccessPointManagerBaseAPI.Commands.AccessPointsQuery"/>.
    /// </remarks>
    [Name(AccessPointManagerBaseAPI.Commands.AccessPointsQuery)]
    public class AccessPointsQueryArguments : EntityQueryByString
    {
        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsQueryArguments()
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsQueryArguments(string query, Pagination pagination = null) : base(query, pagination)
        {
        }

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
