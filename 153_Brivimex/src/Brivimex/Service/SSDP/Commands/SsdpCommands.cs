using System.Collections.Generic;
using Brivimex.SSDP;
using Newtonsoft.Json;

namespace Brivimex.Service.SSDP.Commands
{
    /// <summary>
    /// The search target to send an M-SEARCH for.
    /// </summary>
    [Name("ssdp_search")]
    public class SsdpSearchArguments
    {
        [JsonProperty(PropertyName = "search_target")]
        public string SearchTarget { get; set; }
    }

    /// <summary>
    /// The answers to the search, each with the address that sent it.
    /// </summary>
    [Name("ssdp_search")]
    public class SsdpSearchResponse : EntityItems<SsdpSearchResult>
    {
        public SsdpSearchResponse() { }

        public SsdpSearchResponse(IEnumerable<SsdpSearchResult> items) : base(items) { }
    }

    [Name("ssdp_devices_search")]
    public class SsdpDevicesSearchArguments
    {
        [JsonProperty(PropertyName = "search_target")]
        public string SearchTarget { get; set; }
    }

    /// <summary>
    /// The descriptions of the devices that answered, now stored by the service.
    /// </summary>
    [Name("ssdp_devices_search")]
    public class SsdpDevicesSearchResponse : EntityItems<SsdpDeviceSearchResult>
    {
        public SsdpDevicesSearchResponse() { }

        public SsdpDevicesSearchResponse(IEnumerable<SsdpDeviceSearchResult> items) : base(items) { }
    }

    /// <summary>
    /// The ids of the stored devices.
    /// </summary>
    [Name("ssdp_devices_list")]
    public class SsdpDevicesListResponse : EntityIDs<string>
    {
        public SsdpDevicesListResponse() { }

        public SsdpDevicesListResponse(IEnumerable<string> ids) : base(ids) { }
    }

    [Name("ssdp_devices_get")]
    public class SsdpDevicesGetArguments : EntityIDs<string>
    {
        public SsdpDevicesGetArguments() { }

        public SsdpDevicesGetArguments(IEnumerable<string> ids) : base(ids) { }
    }

    [Name("ssdp_devices_get")]
    public class SsdpDevicesGetResponse : EntityItems<SsdpDevice>
    {
        public SsdpDevicesGetResponse() { }

        public SsdpDevicesGetResponse(IEnumerable<SsdpDevice> items) : base(items) { }
    }

    [Name("ssdp_devices_set")]
    public class SsdpDevicesSetArguments : EntityItems<SsdpDevice>
    {
        public SsdpDevicesSetArguments() { }

        public SsdpDevicesSetArguments(IEnumerable<SsdpDevice> items) : base(items) { }
    }

    /// <summary>
    /// One change per stored device: added when it was new, else modified.
    /// </summary>
    [Name("ssdp_devices_set")]
    public class SsdpDevicesSetResponse : EntityModifications<SsdpDevice>
    {
    }

    [Name("ssdp_devices_delete")]
    public class SsdpDevicesDeleteArguments : EntityIDs<string>
    {
        public SsdpDevicesDeleteArguments() { }

        public SsdpDevicesDeleteArguments(IEnumerable<string> ids) : base(ids) { }
    }

    /// <summary>
    /// The devices that were deleted.
    /// </summary>
    [Name("ssdp_devices_delete")]
    public class SsdpDevicesDeleteResponse : EntityItems<SsdpDevice>
    {
        public SsdpDevicesDeleteResponse() { }

        public SsdpDevicesDeleteResponse(IEnumerable<SsdpDevice> items) : base(items) { }
    }
}
