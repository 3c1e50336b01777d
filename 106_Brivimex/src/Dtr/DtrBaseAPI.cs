using Brivimex.API;
using Brivimex.API.Events;
using Brivimex.Device;
using Brivimex.Dtr.Resources;
using Brivimex.Dtr.States;

namespace Brivimex.Dtr
{
    /// <summary>
    /// Base class for all DTR type APIs.
    /// </summary>
    [ApiEndpoint(Name, "/device/{name}")]
    [TitleLocalized(typeof(DtrBaseAPITitle))]
    [DescriptionLocalized(typeof(DtrBaseAPIDescription))]
    public abstract class DtrBaseAPI : DeviceBaseAPI
    {
        /// <summary>
        /// Device link protocol.
        /// </summary>
        public new const string Name = "dtr";

        /// <summary>
        /// Event names are sent to clients as-is; renaming the constant breaks existing
        /// subscribers.
        /// </summary>
        [ApiEvents]
        public abstract class Events : DeviceBaseAPI.Events
        {
            /// <summary>
            /// Send to subscribed clients when the dtr state has changed.
            /// Clients connecting after the event has occurred are not notified.
            /// </summary>
            [ApiReturn(typeof(StateChangedEvent<DtrState>))]
            [TitleLocalized(typeof(API.Resources.BaseAPITitle))]
            public const string StateChanged = "state_changed";
        }

        /// <summary>
        /// State keys are looked up by clients by this string, so it must stay stable alongside the
        /// event name.
        /// </summary>
        [ApiStates]
        public abstract class States : DeviceBaseAPI.States
        {
            /// <summary>
            /// Dtr state.
            /// </summary>
            [ApiReturn(typeof(DtrState))]
            [TitleLocalized(typeof(API.Resources.BaseAPITitle))]
            public const string State = "state";
        }
    }
}
