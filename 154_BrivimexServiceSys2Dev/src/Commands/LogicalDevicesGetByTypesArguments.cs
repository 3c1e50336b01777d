/*
 * Argument payload for logical_devices_get_by_types: the EntityTypes base holds LogicalDeviceType
 * values to match, and an optional Pagination is serialized under the JSON key pagination.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.LogicalDevice;

namespace Brivimex.Service.Sys2Dev.Commands
{
    [Name("logical_devices_get_by_types")]
    public class LogicalDevicesGetByTypesArguments: EntityTypes<LogicalDeviceType>
    {
        #region Properties
        [JsonProperty(PropertyName = "pagination")]
        public Pagination Pagination { get; set; }
        #endregion

        #region Construction
        public LogicalDevicesGetByTypesArguments()
        {
        }

        /// <summary>
        /// Pagination is optional and stays null when omitted; the type is passed to the base
        /// constructor before Pagination is assigned.
        /// </summary>
        public LogicalDevicesGetByTypesArguments(LogicalDeviceType type, Pagination pagination = null)
            : base(type)
        {
            Pagination = pagination;
        }

        public LogicalDevicesGetByTypesArguments(IEnumerable<LogicalDeviceType> types, Pagination pagination = null)
            : base(types)
        {
            Pagination = pagination;
        }
        #endregion
    }
}
