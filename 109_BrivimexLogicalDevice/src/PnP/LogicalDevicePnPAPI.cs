using Brivimex.API;
using Brivimex.LogicalDevice.PnP.Resources;
using Brivimex.PnP;
using Brivimex.PnP.Resources;
using Brivimex.LogicalDevice.Dto;
using Brivimex.PnP.Events;

namespace Brivimex.LogicalDevice.PnP
{
    /// <summary>
    /// API for logical devices of public access systems. 
    /// </summary>
    [ApiEndpoint(Name, "/sys/pnp//{name}")]
    [TitleLocalized(typeof(LogicalDevicePnPAPITitle))]
    public abstract class LogicalDevicePnPAPI : PnPBaseAPI
    {
        /// <summary>
        /// Name of API.
        /// </summary>
        public new const string Name = "logical_device_pnp";

        /// <summary>
        /// API signature.
        /// See <see cref="PnPBaseAPI.Signature"/> for details.
        /// </summary>
        public new static readonly EndpointSignature Signature = PnPBaseAPI.Signature.WithDetails("logical_device");

        /// <summary>
        /// All events of API.
        /// </summary>
        [ApiEvents]
        public abstract new class Events
        {
            /// <summary>
            /// On device is arrived.
            /// </summary>
            [ApiReturn(typeof(PnPArrivedEvent<LogicalDeviceSnapshotDto>))]
            [TitleLocalized(typeof(PnPBaseAPITitle))]
            [DescriptionLocalized(typeof(PnPBaseAPIDescription))]
            public new const string PnPArrived = "pnp_arrived";

            /// <summary>
            /// on device is removed.
            /// </summary>
            [ApiReturn(typeof(PnPRemovedEvent<LogicalDeviceSnapshotDto>))]
            [TitleLocalized(typeof(PnPBaseAPITitle))]
            [DescriptionLocalized(typeof(PnPBaseAPIDescription))]
            public new const string PnPRemoved = "pnp_removed";

            /// <summary>
            /// Device snapshot.
            /// </summary>
            [ApiReturn(typeof(PnPSnapshotEvent<LogicalDeviceSnapshotDto>))]
            [TitleLocalized(typeof(PnPBaseAPITitle))]
            [DescriptionLocalized(typeof(PnPBaseAPIDescription))]
            public new const string PnPSnapshot = "pnp_snapshot";
        }
    }
}
