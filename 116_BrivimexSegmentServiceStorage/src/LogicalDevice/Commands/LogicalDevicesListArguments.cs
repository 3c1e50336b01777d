/*
 * Arguments for listing logical devices a page at a time; the only value sent is a Pagination,
 * under the JSON name pagination.
 */
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.LogicalDevice.Commands
{
    [Name(Name)]
    public class LogicalDevicesListArguments
    {
        public const string Name = "logical_devices_list";

        public LogicalDevicesListArguments() { }

        public LogicalDevicesListArguments(Pagination pagination)
        {
            Pagination = pagination;
        }

        [JsonProperty(PropertyName = "pagination")]
        public Pagination Pagination { get; set; }
    }
}
