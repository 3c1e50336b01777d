/*
 * Argument payload for logical_devices_get_by_correlation_data, whose CorrelationData value lives
 * in the EntityCorrelationData base.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.Sys2Dev.Commands
{
    using System.Json.Serialization;

    [Name("logical_devices_get_by_correlation_data")]
    public class LogicalDevicesGetByCorrelationDataArguments: EntityCorrelationData
    {
        #region Construction
        /// <summary>
        /// Converts any typed value to JSON with ToJson and stores it as CorrelationData, so
        /// callers pass an object rather than preformatted JSON.
        /// </summary>
        public static LogicalDevicesGetByCorrelationDataArguments Create<TData>(TData data)
        {
            return new LogicalDevicesGetByCorrelationDataArguments() { CorrelationData = data.ToJson() };                             
        }

        public LogicalDevicesGetByCorrelationDataArguments() 
        {
        }
        #endregion
    }
}
