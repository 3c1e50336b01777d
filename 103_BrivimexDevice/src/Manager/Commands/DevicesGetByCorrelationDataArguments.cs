using Newtonsoft.Json;

namespace Brivimex.Device.Manager.Commands
{
    using API;
    using System.Json.Serialization;

    /// <summary>
    /// Device(s) get by correlation data arguments.
    /// </summary>
    [Name(DeviceManagerBaseAPI.Commands.DevicesGetByCorrelationData)]
    public class DevicesGetByCorrelationDataArguments : EntityCorrelationData
    {
        /// <summary>
        /// Creates a new instance given correlation data.
        /// </summary>
        /// <typeparam name="TData">Correlation data type.</typeparam>
        /// <param name="data">Correlation data.</param>
        public static DevicesGetByCorrelationDataArguments Create<TData>(TData data)
            => new DevicesGetByCorrelationDataArguments
            {
                CorrelationData = data.ToJson()
            };

        #region Constructors

        /// <summary>
        /// Internal only constructor.
        /// </summary>
        public DevicesGetByCorrelationDataArguments() { }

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
