using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex.Device.Manager.Commands
{
    using API;

    /// <summary>
    /// Device(s) get arguments.
    /// </summary>
    [Name(DeviceManagerBaseAPI.Commands.DevicesGet)]
    public class DevicesGetArguments : EntityNames
	{
        #region Constructors

        /// <summary>
        /// Internal only constructor.
        /// </summary>
        public DevicesGetArguments() { }

        /// <summary>
		/// Constructor that takes a device name.
		/// </summary>
		/// <param name="name">The name.</param>
        public DevicesGetArguments(string name) : base(name) { }

        /// <summary>
        /// Constructor that takes a device names.
        /// </summary>
        /// <param name="names">The names.</param>
        public DevicesGetArguments(IEnumerable<string> names) : base(names) { }

        #endregion

        #region Properties

        /// <summary>
        /// Includes configuration schema information in the response.
        /// </summary>
        [JsonProperty(PropertyName = "include_configuration_schema")]
        public bool IncludeConfigurationSchema { get; set; }

        #endregion
    }
}
