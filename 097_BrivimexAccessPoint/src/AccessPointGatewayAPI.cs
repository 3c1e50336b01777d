using Brivimex.API;
using Brivimex.Event;
using Brivimex.Event.Verbalized;
using Brivimex.API.Events;
using Brivimex.AccessPoint.States;
using Brivimex.AccessPoint.Resources;

namespace Brivimex.AccessPoint
{
    /// <summary>
    /// Access Point Gateway API.
    /// </summary>
    [ApiEndpoint(Name, "/access_point/{name}")]
    [Title]
    [Description]
    public abstract class AccessPointGatewayAPI : AccessPointBaseAPI
    {
        /// <summary>
        /// Name of the API to be used in commands and events.
        /// </summary>
        public new const string Name = "access_point_gateway";

        /// <summary>
        /// Access Point API constructor.
        /// </summary>
        protected AccessPointGatewayAPI()
        {}

        /// <summary>
        /// Nested attribute types let the class-level [Title] and [Description] bind to this API's
        /// own resource types instead of the generic localized attributes. Because they are
        /// declared inside the class, they take precedence over same-named attributes from the
        /// imported namespaces when the attributes are applied here.
        /// </summary>
        public class TitleAttribute : TitleLocalizedAttribute
        {
            /// <summary>
            /// The resource type passed to the base decides where the localized title comes from.
            /// Pointing it at another resource class changes the title of the whole endpoint
            /// without touching the endpoint name or its route.
            /// </summary>
            public TitleAttribute() : base(typeof(AccessPointGatewayAPITitle)) { }
        }

        /// <summary>
        /// This mirrors TitleAttribute for the description, so the endpoint's description text
        /// comes from the gateway's own resource class.
        /// </summary>
        public class DescriptionAttribute : DescriptionLocalizedAttribute
        {
            /// <summary>
            /// The description is read from AccessPointGatewayAPIDescription. The endpoint name
            /// "access_point_gateway" and the route are not affected by this resource.
            /// </summary>
            public DescriptionAttribute() : base(typeof(AccessPointGatewayAPIDescription)) { }
        }

        /// <summary>
        /// Every command constant carries [TitleCommand], so the command titles all resolve from
        /// AccessPointCommandTypeTitle. Adding a new command constant without a matching entry in
        /// that resource leaves it without a localized title.
        /// </summary>
        public class TitleCommandAttribute : TitleLocalizedAttribute
        {
            /// <summary>
            /// Commands and events share some wire strings, for example "absolute_block_on" and
            /// "relative_block_off". They are kept apart only by which resource type supplies their
            /// title, here the command titles.
            /// </summary>
            public TitleCommandAttribute() : base(typeof(AccessPointCommandTypeTitle)) { }
        }

        /// <summary>
        /// Event titles come from a separate resource type from command titles. An event and a
        /// command can therefore share a string value and still show different text.
        /// </summary>
        public class TitleEventAttribute : TitleLocalizedAttribute
        {
            /// <summary>
            /// Every event constant tagged [TitleEvent] looks up its title in
            /// AccessPointEventTypeTitle. Each new event name needs a matching entry in that
            /// resource for its title to be localized.
            /// </summary>
            public TitleEventAttribute() : base(typeof(AccessPointEventTypeTitle)) { }
        }

        /// <summary>
        /// Defines the protocol commands for this API.
        /// </summary>
        [ApiCommands]
        public new abstract class Commands : AccessPointBaseAPI.Commands
        {
            /// <summary>
            /// Opens the access point without a specific direction.
            /// </summary>
            [TitleCommand]
            public const string Open = "open";

            /// <summary>
            /// Opens the access point in the direction 0.
            /// </summary>
            [TitleCommand]
            public const string OpenDirection0 = "open_direction_0";

            /// <summary>
            /// Opens the access point in the direction 1.
            /// </summary>
            [TitleCommand]
            public const string OpenDirection1 = "open_direction_1";

            /// <summary>
            /// Opens the access point in the direction 0 until the gate is closed or a timeout occurs.
            /// </summary>
            [TitleCommand]
            public const string OpenTimedDirection0 = "open_timed_direction_0";

            /// <summary>
            /// Opens the access point in the direction 1 until the gate is closed or a timeout occurs.
            /// </summary>
            [TitleCommand]
            public const string OpenTimedDirection1 = "open_timed_direction_1";

            /// <summary>
            /// Closes the access point without a specific direction.
            /// </summary>
            [TitleCommand]
            public const string Close = "close";

            /// <summary>
            /// Blocks the access point in the direction 0.
            /// </summary>
            [TitleCommand]
            public const string CloseDirection0 = "close_direction_0";

            /// <summary>
            /// Closes the access point in the direction 1.
            /// </summary>
            [TitleCommand]
            public const string CloseDirection1 = "close_direction_1";

            /// <summary>
            /// Enables the relative block of the access point.
            /// </summary>
            [TitleCommand]
            public const string RelativeBlockOn = "relative_block_on";

            /// <summary>
            /// Disables the relative block of the access point.
            /// </summary>
            [TitleCommand]
            public const string RelativeBlockOff = "relative_block_off";

            /// <summary>
            /// Enables the absolute block of the access point.
            /// </summary>
            [TitleCommand]
            public const string AbsoluteBlockOn = "absolute_block_on";

            /// <summary>
            /// Disables the absolute block of the access point.
            /// </summary>
            [TitleCommand]
            public const string AbsoluteBlockOff = "absolute_block_off";

            /// <summary>
            /// Enables the emergency of the access point.
            /// </summary>
            [TitleCommand]
            public const string EmergencyOn = "emergency_on";

            /// <summary>
            /// Disables the emergency of the access point.
            /// </summary>
            [TitleCommand]
            public const string EmergencyOff = "emergency_off";

            /// <summary>
            /// Re-initialize the access point gateway.
            /// </summary>
            [TitleCommand]
            public const string Reinitialize = "reinitialize";
        }

        /// <summary>
        /// Defines the protocol events for this API.
        /// </summary>
        [ApiEvents]
        public new abstract class Events : AccessPointBaseAPI.Events
        {
            /// <summary>
            /// The base event name is re-declared with "new" so that this class can attach its own
            /// return type, StateChangedEvent of AccessPointGatewayState, while keeping the same
            /// wire name "state_changed". Subscribers that match on the string see no difference,
            /// but reflection over this Events class picks up the narrower payload type. The title
            /// and the description are both resolved from BaseAPITitle, so changing that resource
            /// changes the text shown for both.
            /// </summary>
            [ApiReturn(typeof(StateChangedEvent<AccessPointGatewayState>))]
            [EventCategory(EventCategoryType.Diagnostics)]
            [TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
            [DescriptionLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
            public new const string StateChanged = "state_changed";

            /// <summary>
            /// Indicates that the access point access was granted to pass.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Access)]
            [EventIsVerbalized]
            public const string AccessGranted = "access_granted";

            /// <summary>
            /// Indicates that the access point access was denied by opened gate.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.AccessDenial)]
            [EventIsVerbalized]
            public const string AccessDenied = "access_denied";

            /// <summary>
            /// Indicates that the access point was opened.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
            [EventIsVerbalized]
            public const string Opened = "opened";

            /// <summary>
            /// Indicates that the access point was closed.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
            [EventIsVerbalized]
            public const string Closed = "closed";

            /// <summary>
            /// Indicates that the access point is busy.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
            [EventIsVerbalized]
            public const string Busy = "busy";

            /// <summary>
            /// Indicates that the access point rejected the commad.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
            [EventIsVerbalized]
            public const string CommandRejected = "command_rejected";

            /// <summary>
            /// Indicates that the access point is broken.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Hardware)]
            [EventIsVerbalized]
            public const string Broken = "broken";

            /// <summary>
            /// Indicates that the access point is not broken anymore.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
            [EventIsVerbalized]
            public const string Restored = "restored";

            /// <summary>
            /// Indicates that the access point is closed and it is broken.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
            [EventIsVerbalized]
            public const string BrokenClosed = "broken_closed";

            /// <summary>
            /// Indicates an emergency.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Hardware)]
            [EventIsVerbalized]
            public const string EmergencyOpened = "emergency_opened";

            /// <summary>
            /// Indicates that the access point is not anymore at emergency.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
            [EventIsVerbalized]
            public const string EmergencyRestored = "emergency_restored";

            /// <summary>
            /// Indicates that the access point enabled the absolute block.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
            [EventIsVerbalized]
            public const string AbsoluteBlockOn = "absolute_block_on";

            /// <summary>
            /// Indicates that the access point disabled the absolute block.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
            [EventIsVerbalized]
            public const string AbsoluteBlockOff = "absolute_block_off";

            /// <summary>
            /// Indicates that the access point access was enabled the relative block.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
            [EventIsVerbalized]
            public const string RelativeBlockOn = "relative_block_on";

            /// <summary>
            /// Indicates that the access point access was disabled the relative block.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
            [EventIsVerbalized]
            public const string RelativeBlockOff = "relative_block_off";

            /// <summary>
            /// Indicates that an alarm has been reported externally.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Alarm)]
            [EventCategory(EventCategoryType.Hardware)]
            [EventIsVerbalized]
            public const string Alarm = "alarm";

            /// <summary>
            /// Indicates that an alarm has been acknowledged.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Alarm)]
            [EventIsVerbalized]
            public const string AlarmReset = "alarm_reset";

            /// <summary>
            /// Indicates that an alarm has led to sound off.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
            [EventIsVerbalized]
            public const string AlarmSoundOff = "alarm_sound_off";

            // Access Point Manager Events
            /// <summary>
            /// Indicates that a subject is requesting a access to pass through an access point.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
            [EventIsVerbalized]
            public const string PassageRequest = "passage_request";

            /// <summary>
            /// Indicates that an event has been triggered but the access point manager did not process it yet.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
            [EventIsVerbalized]
            public const string PassageNotCommitted = "passage_not_committed";

            /// <summary>
            /// Indicates that an event has been triggered.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
            [EventIsVerbalized]
            public const string PassageWaitingConfirmation = "passage_waiting_confirmation";

            /// <summary>
            /// Indicates that the passage has been confirmed automatically.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
            [EventIsVerbalized]
            public const string PassageConfirmed = "passage_confirmed";

            /// <summary>
            /// Indicates that the access point manager is waiting the rule to authorize the passage.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
            [EventIsVerbalized]
            public const string PassageAuthorizeRequest = "passage_authorize_request";

            /// <summary>
            /// Indicates that the access point manager opened for free.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
            [EventIsVerbalized]
            public const string PassageFreeOn = "passage_free_on";

            /// <summary>
            /// Indicates that the access point manager restored the access to free access.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
            [EventIsVerbalized]
            public const string PassageFreeOff = "passage_free_off";

            /// <summary>
            /// Indicates that the subject access means that it is inside.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
            [EventIsVerbalized]
            public const string SubjectInside = "subject_inside";

            /// <summary>
            /// Indicates that an access was blocked by the authorization rule.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.AccessDenial)]
            [EventCategory(EventCategoryType.Diagnostics)]
            [EventCategory(EventCategoryType.Diagnostics)]
            [EventIsVerbalized]
            public const string SubjectBlocked = "subject_blocked";
        }

        /// <summary>
        /// Defines the protocol states for this API.
        /// </summary>
        [ApiStates]
        public abstract class States
        {
            /// <summary>
            /// Underlying access point state.
            /// </summary>
            [ApiReturn(typeof(AccessPointGatewayState))]
            [TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
            public const string State = "state";
        }
    }
}
