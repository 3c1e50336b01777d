using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.AccessPoint.Manager.Commands
{
    /// <summary>
    /// The command arguments for.
    /// </summary>
    /// <remarks>
    /// Command: <see cref="AccessPointManagerBaseAPI.Commands.AccessPointsGet"/>.
    /// </remarks>
    [Name(AccessPointManagerBaseAPI.Commands.AccessPointsGet)]
    public class AccessPointsGetArguments : EntityNames
    {
        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsGetArguments()
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsGetArguments(string name) : base(name)
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsGetArguments(IEnumerable<string> names) : base(names)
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
