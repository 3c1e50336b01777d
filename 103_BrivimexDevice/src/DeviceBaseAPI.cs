namespace Brivimex.Device
{
    using API;
    using API.Resources;
    using Event;
    using Event.Verbalized;
    using static Event.EventCategoryType;

    /// <summary>
    /// Device base endpoint.
    /// </summary>
    public abstract class DeviceBaseAPI
    {
        #region Signatures

        /// <summary>
        /// Endpoint signature base.
        /// </summary>
        public const string SignatureBase = "/device/{name}";

        /// <summary>
        /// Endpoint signature.
        /// </summary>
        public static readonly EndpointSignature Signature = SignatureBase;

        #endregion Signatures

        #region Commands

        /// <summary>
        /// Device commands.
        /// </summary>
        [ApiCommands]
        public abstract class Commands
        {
            #region Constructors

            /// <summary>
            /// Default constructor.
            /// </summary>
            protected Commands() { }

            #endregion

            #region Get

            /// <summary>
            /// Get command.
            /// </summary>
            [TitleLocalized(typeof(BaseAPITitle), nameof(BaseAPITitle.Get))]
            [DescriptionLocalized(typeof(BaseAPITitle), nameof(BaseAPITitle.Get))]
            [ApiArgument(typeof(Brivimex.Device.Commands.DeviceGetArguments), true)]
            [ApiReturn(typeof(Brivimex.Device.Commands.DeviceGetResponse))]
            public const string Get = "get";

            #endregion Get

            #region Modify

            /// <summary>
            /// Modify command.
            /// </summary>
            [TitleLocalized(typeof(BaseAPITitle), nameof(BaseAPITitle.Modify))]
            [DescriptionLocalized(typeof(BaseAPITitle), nameof(BaseAPITitle.Modify))]
            [ApiArgument(typeof(Brivimex.Device.Commands.DeviceModifyArguments))]
            [ApiReturn(typeof(Brivimex.Device.Commands.DeviceModifyResponse))]
            public const string Modify = "modify";

            #endregion Modify
        }

        #endregion Commands

        #region Events

        /// <summary>
        /// Device state events.
        /// </summary>
        [ApiEvents]
        public abstract class Events
        {
            #region Constructors

            /// <summary>
            /// Default constructor.
            /// </summary>
            protected Events() { }

            #endregion

            #region Connected

            /// <summary>
            /// Connected event.
            /// </summary>
            [TitleLocalized(typeof(BaseAPITitle), nameof(BaseAPITitle.Connected))]
            [DescriptionLocalized(typeof(BaseAPITitle), nameof(BaseAPITitle.Connected))]
            [EventCategory(Diagnostics)]
            [EventCategory(Hardware)]
            [EventIsVerbalized]
            public const string Connected = "connected";
            #endregion Connected

            #region Disconnected

            /// <summary>
            /// Disconnected event.
            /// </summary>
            [TitleLocalized(typeof(BaseAPITitle), nameof(BaseAPITitle.Disconnected))]
            [DescriptionLocalized(typeof(BaseAPITitle), nameof(BaseAPITitle.Disconnected))]
            [EventCategory(Diagnostics)]
            [EventCategory(Hardware)]
            [EventCategory(Hardware)]
            [EventIsVerbalized]
            public const string Disconnected = "disconnected";

            #endregion Disconnected

            #region Modified

            /// <summary>
            /// Modified event.
            /// </summary>
            [TitleLocalized(typeof(BaseAPITitle), nameof(BaseAPITitle.Modified))]
            [DescriptionLocalized(typeof(BaseAPITitle), nameof(BaseAPITitle.Modified))]
            [ApiReturn(typeof(Brivimex.Device.Events.DeviceModifiedEvent))]
            [EventCategory(Diagnostics)]
            [EventCategory(Hardware)]
            [EventIsVerbalized]
            public const string Modified = "modified";

            #endregion

            #region Cfg

            /// <summary>
            /// Cfg changed event.
            /// </summary>
            [TitleLocalized(typeof(BaseAPITitle), nameof(BaseAPITitle.Modified))]
            [DescriptionLocalized(typeof(BaseAPITitle), nameof(BaseAPITitle.Modified))]
            [ApiReturn(typeof(Brivimex.API.Events.ConfigurationChangedEvent))]
            [EventCategory(Hardware)]
            [EventCategory(Diagnostics)]
            [EventIsVerbalized]
            public const string ConfigurationChanged = "configuration_changed";

            #endregion Cfg
        }

        #endregion Events

        #region States

        /// <summary>
        /// Device states.
        /// </summary>
        [ApiStates]
        public abstract class States
        {
            #region Constructors

            /// <summary>
            /// Default constructor.
            /// </summary>
            protected States() { }

            #endregion

            #region State

            /// <summary>
            /// Device state.
            /// </summary>
            [TitleLocalized(typeof(BaseAPITitle), nameof(BaseAPITitle.State))]
            [ApiReturn(typeof(Brivimex.Device.States.DeviceBaseState))]
            public const string State = "state";

            #endregion State
        }

        #endregion States
    }
}
