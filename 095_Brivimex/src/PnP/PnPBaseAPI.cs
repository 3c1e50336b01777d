namespace Brivimex.PnP
{
    using API;
    using Commands;
    using Resources;

    /// <summary>
    /// Base of the plug-and-play APIs: an endpoint under "/sys/pnp" whose details name the kind of
    /// object it announces (devices, logical devices, access points) as they arrive and are removed.
    /// </summary>
    public abstract class PnPBaseAPI
    {
        /// <summary>
        /// Name of the API.
        /// </summary>
        public const string Name = "pnp";

        /// <summary>
        /// Signature of the API; each kind adds its details.
        /// </summary>
        public static readonly EndpointSignature Signature = "/sys/pnp";

        /// <summary>
        /// Commands of the API.
        /// </summary>
        [ApiCommands]
        public abstract class Commands
        {
            /// <summary>
            /// Asks the endpoint to announce what it holds again.
            /// </summary>
            [ApiArgument(typeof(PnPResyncArguments), true)]
            [TitleLocalized(typeof(PnPBaseAPITitle)), DescriptionLocalized(typeof(PnPBaseAPIDescription))]
            public const string PnPResync = "pnp_resync";
        }

        /// <summary>
        /// Events of the API; each kind names the item type they carry.
        /// </summary>
        [ApiEvents]
        public abstract class Events
        {
            [TitleLocalized(typeof(PnPBaseAPITitle)), DescriptionLocalized(typeof(PnPBaseAPIDescription))]
            public const string PnPArrived = "pnp_arrived";

            [TitleLocalized(typeof(PnPBaseAPITitle)), DescriptionLocalized(typeof(PnPBaseAPIDescription))]
            public const string PnPRemoved = "pnp_removed";

            [TitleLocalized(typeof(PnPBaseAPITitle)), DescriptionLocalized(typeof(PnPBaseAPIDescription))]
            public const string PnPSnapshot = "pnp_snapshot";
        }
    }
}
