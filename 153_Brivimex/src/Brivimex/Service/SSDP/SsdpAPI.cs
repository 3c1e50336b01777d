/*
 * Declares the SSDP endpoint: ApiEndpoint receives its name and base signature, and nested classes
 * list the command and event names, each with its argument and return payload types. The commands
 * offer two kinds of search, plus list, get, set and delete over stored devices, and one event
 * reports changes to those devices. The payload classes must use these same constants in their
 * Name attributes.
 */
using Brivimex.API;
using Brivimex.Service.SSDP.Commands;
using Brivimex.Service.SSDP.Events;

namespace Brivimex.Service.SSDP
{
    /// <summary>
    /// The SSDP service: searches the network for devices that announce themselves and keeps the
    /// devices it found or was given.
    /// </summary>
    [ApiEndpoint(Name, SignatureBase)]
    public abstract class SsdpAPI
    {
        public const string Name = "ssdp";
        public const string SignatureBase = "/sys/ssdp";

        /// <summary>
        /// Built from SignatureBase by conversion from string, so it always matches the attribute's
        /// path.
        /// </summary>
        public static readonly EndpointSignature Signature = SignatureBase;

        [ApiCommands]
        public abstract class Commands
        {
            /// <summary>
            /// The two searches differ only in the argument and response types named here; both are
            /// commands, not events.
            /// </summary>
            [ApiArgument(typeof(SsdpSearchArguments)), ApiReturn(typeof(SsdpSearchResponse))]
            public const string SsdpSearch = "ssdp_search";

            [ApiArgument(typeof(SsdpDevicesSearchArguments)), ApiReturn(typeof(SsdpDevicesSearchResponse))]
            public const string SsdpDevicesSearch = "ssdp_devices_search";

            /// <summary>
            /// The list command takes no arguments because it has no ApiArgument.
            /// </summary>
            [ApiReturn(typeof(SsdpDevicesListResponse))]
            public const string SsdpDevicesList = "ssdp_devices_list";

            [ApiArgument(typeof(SsdpDevicesGetArguments)), ApiReturn(typeof(SsdpDevicesGetResponse))]
            public const string SsdpDevicesGet = "ssdp_devices_get";

            [ApiArgument(typeof(SsdpDevicesSetArguments)), ApiReturn(typeof(SsdpDevicesSetResponse))]
            public const string SsdpDevicesSet = "ssdp_devices_set";

            [ApiArgument(typeof(SsdpDevicesDeleteArguments)), ApiReturn(typeof(SsdpDevicesDeleteResponse))]
            public const string SsdpDevicesDelete = "ssdp_devices_delete";
        }

        [ApiEvents]
        public abstract class Events
        {
            /// <summary>
            /// Published with a device modifications payload, separately from the responses to set
            /// and delete.
            /// </summary>
            [ApiReturn(typeof(SsdpDevicesModifiedEvent))]
            public const string SsdpDevicesModified = "ssdp_devices_modified";
        }
    }
}
