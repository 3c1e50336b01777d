namespace Brivimex.Device.PnP
{
    using API;
    using Brivimex.PnP;
    using Brivimex.PnP.Events;
    using Brivimex.PnP.Resources;
    using Resources;
    using static Xtensions;

    /// <summary>
    /// Device PnP base endpoint.
    /// </summary>
    [ApiEndpoint(Name, "/sys/pnp//{name}")]
    [TitleLocalized(typeof(DevicePnPAPITitle), nameof(DevicePnPAPITitle.DevicePnPAPI))]
    public abstract class DevicePnPAPI : PnPBaseAPI
    {
        #region Constants

        /// <summary>
        /// Name.
        /// </summary>
        public new const string Name = "device_pnp";

        #endregion Constants

        #region Signatures

        /// <summary>
        /// Endpoint signature.
        /// </summary>
        public new static readonly EndpointSignature Signature = PnPBaseAPI.Signature.WithDetails("device");

        #endregion Signatures

        #region Events

        /// <summary>
        /// Device state events.
        /// </summary>
        [ApiEvents]
        public new abstract class Events {
            #region PnpArrived

            /// <summary>
            /// PNP arrived event.
            /// </summary>
            [TitleLocalized(typeof(PnPBaseAPITitle), nameof(PnPBaseAPITitle.PnPArrived))]
            [DescriptionLocalized(typeof(PnPBaseAPIDescription), nameof(PnPBaseAPIDescription.PnPArrived))]
            [ApiReturn(typeof(PnPArrivedEvent<Dto.DeviceSnapshotDto>))]
            public new const string PnPArrived = "pnp_arrived";

            #endregion PnpArrived

            #region PnPRemoved

            /// <summary>
            /// PNP removed event.
            /// </summary>
            [TitleLocalized(typeof(PnPBaseAPITitle), nameof(PnPBaseAPITitle.PnPRemoved))]
            [DescriptionLocalized(typeof(PnPBaseAPIDescription), nameof(PnPBaseAPIDescription.PnPRemoved))]
            [ApiReturn(typeof(PnPRemovedEvent<Dto.DeviceSnapshotDto>))]
            public new const string PnPRemoved = "pnp_removed";

            #endregion PnPRemoved

            #region PnPSnapshot

            /// <summary>
            /// PNP snapshot event.
            /// </summary>
            [TitleLocalized(typeof(PnPBaseAPITitle), nameof(PnPBaseAPITitle.PnPSnapshot))]
            [DescriptionLocalized(typeof(PnPBaseAPIDescription), nameof(PnPBaseAPIDescription.PnPSnapshot))]
            [ApiReturn(typeof(PnPSnapshotEvent<Dto.DeviceSnapshotDto>))]
            public new const string PnPSnapshot = "pnp_snapshot";

            #endregion PnPSnapshot
        }

        #endregion Events
    }
}
