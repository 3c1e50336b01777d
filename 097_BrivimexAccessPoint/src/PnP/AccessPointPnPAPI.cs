using Brivimex.API;
using Brivimex.AccessPoint.Dto;
using Brivimex.AccessPoint.PnP.Resources;
using Brivimex.PnP;
using Brivimex.PnP.Events;
using Brivimex.PnP.Resources;

namespace Brivimex.AccessPoint.PnP
{
    /// <summary>
    /// The access point PnP API endpoint.
    /// </summary>
    [ApiEndpoint(Name, "/sys/pnp//{name}")]
    [TitleLocalized(typeof(AccessPointPnPAPITitle))]
    public abstract class AccessPointPnPAPI : PnPBaseAPI
    {
        /// <summary>
        /// The API name.
        /// </summary>
        public new const string Name = "access_point_pnp";

        /// <summary>
        /// ctor.
        /// </summary>
        protected AccessPointPnPAPI()
        {
        }

        /// <summary>
        /// The endpoint signature.
        /// </summary>
        public static new readonly EndpointSignature Signature = PnPBaseAPI.Signature.WithDetails("access_point");

        /// <summary>
        /// The access point PnP endpoint events.
        /// </summary>
        [ApiEvents]
        public new abstract class Events
        {
            /// <summary>
            /// The event that is raised when a PnP device associated with a <see cref="AccessPointDto"/> has been connected.
            /// </summary>
            [ApiReturn(typeof(PnPArrivedEvent<AccessPointSnapshotDto>))]
            [TitleLocalized(typeof(PnPBaseAPITitle))]
            [DescriptionLocalized(typeof(PnPBaseAPIDescription))]
            public const string PnPArrived = "pnp_arrived";

            /// <summary>
            /// The event that is raised when a PnP device associated with a <see cref="AccessPointDto"/> has been disconnected.
            /// </summary>
            [ApiReturn(typeof(PnPRemovedEvent<AccessPointSnapshotDto>))]
            [TitleLocalized(typeof(PnPBaseAPITitle))]
            [DescriptionLocalized(typeof(PnPBaseAPIDescription))]
            public const string PnPRemoved = "pnp_removed";

            /// <summary>
            /// The event that is raised to provide a collection of PnP devices associated with a <see cref="AccessPointDto"/>.
            /// </summary>
            [ApiReturn(typeof(PnPSnapshotEvent<AccessPointSnapshotDto>))]
            [TitleLocalized(typeof(PnPBaseAPITitle))]
            [DescriptionLocalized(typeof(PnPBaseAPIDescription))]
            public const string PnPSnapshot = "pnp_snapshot";
        }
    }
}
