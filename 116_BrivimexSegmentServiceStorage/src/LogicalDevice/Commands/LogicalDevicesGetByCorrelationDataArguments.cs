/*
 * Arguments for looking up logical devices by correlation data, kept in the inherited
 * CorrelationData property.
 */
using System.Json.Serialization;

namespace Brivimex.Segment.Service.Storage.LogicalDevice.Commands
{
    [Name(Name)]
    public class LogicalDevicesGetByCorrelationDataArguments : EntityCorrelationData
    {
        public const string Name = "logical_devices_get_by_correlation_data";

        /// <summary>
        /// Accepts any data type and stores whatever its ToJson extension returns as the
        /// correlation data.
        /// </summary>
        public static LogicalDevicesGetByCorrelationDataArguments Create<TData>(TData data)
        {
            return new LogicalDevicesGetByCorrelationDataArguments
            { CorrelationData = data.ToJson() };
        }

        public LogicalDevicesGetByCorrelationDataArguments() { }
    }
}
