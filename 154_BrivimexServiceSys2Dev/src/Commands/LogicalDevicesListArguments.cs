/*
 * Argument payload for logical_devices_list; unlike the filtered get commands it has no filter
 * base class and carries only an optional Pagination under pagination.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.Sys2Dev.Commands
{
    [Name("logical_devices_list")]
    public class LogicalDevicesListArguments
    {
        #region Properties
        [JsonProperty(PropertyName = "pagination")]
        public Pagination Pagination { get; set; }
        #endregion

        #region Construction
        public LogicalDevicesListArguments()
        {
        }

        public LogicalDevicesListArguments(Pagination pagination)
        {
            Pagination = pagination;
        }
        #endregion
    }
}
