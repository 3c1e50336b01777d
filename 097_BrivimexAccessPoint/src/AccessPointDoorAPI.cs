/*
 * Describes the door access point as an API through constants and attributes alone, with no
 * runtime logic: the endpoint name and route, localized title and description markers, and the
 * string identifiers for commands, readable state and events. Each nested attribute class fixes a
 * resource type for its localized base, so the constants can be tagged without arguments. Commands
 * and Events extend their counterparts in AccessPointBaseAPI, while States stands alone. Events
 * typed as AccessPointEvent carry a direction, a list of identifiers and a set of reasons.
 */
using Brivimex.API;
using Brivimex.API.Resources;
using Brivimex.AccessPoint.Resources;
using Brivimex.AccessPoint.States;
using Brivimex.Event;
using Brivimex.Event.Verbalized;

namespace Brivimex.AccessPoint
{
    /// <summary>
    /// ApiEndpoint takes the Name constant together with a route template whose {name} segment is a
    /// placeholder in the path.
    /// </summary>
    [ApiEndpoint(AccessPointDoorAPI.Name, "/access_point/{name}")]
    [AccessPointDoorAPI.Title]
    [AccessPointDoorAPI.Description]
    public abstract class AccessPointDoorAPI : AccessPointBaseAPI
    {
        #region Constants
        /// <summary>
        /// Must stay a compile-time constant because the ApiEndpoint attribute on this class takes
        /// it as an argument.
        /// </summary>
        public const string Name = "access_point_door";
        #endregion

        #region Constructors & Destructors
        /// <summary>
        /// The class is abstract and its constructor is protected, so only a derived type can
        /// create an instance; the nested types and constants are reached through the class name.
        /// </summary>
        protected AccessPointDoorAPI() { }
        #endregion

        #region Types
        #region Attributes
        /// <summary>
        /// The C# Attribute suffix rule lets this be written as [AccessPointDoorAPI.Title], as it
        /// is on this class; the base receives AccessPointDoorAPITitle as its resource type.
        /// </summary>
        public class TitleAttribute : TitleLocalizedAttribute
        {
            public TitleAttribute() : base(typeof(AccessPointDoorAPITitle)) { }
        }

        /// <summary>
        /// Used here as [AccessPointDoorAPI.Description], binding the class description to
        /// AccessPointDoorAPIDescription.
        /// </summary>
        public class DescriptionAttribute : DescriptionLocalizedAttribute
        {
            public DescriptionAttribute() : base(typeof(AccessPointDoorAPIDescription)) { }
        }

        /// <summary>
        /// Applied as [TitleCommand] to each command constant below, so every command title comes
        /// from AccessPointCommandTypeTitle.
        /// </summary>
        public class TitleCommandAttribute : TitleLocalizedAttribute
        {
            public TitleCommandAttribute() : base(typeof(AccessPointCommandTypeTitle)) { }
        }

        /// <summary>
        /// Applied as [TitleEvent] to every event constant of type AccessPointEvent; StateChanged
        /// takes BaseAPITitle instead.
        /// </summary>
        public class TitleEventAttribute : TitleLocalizedAttribute
        {
            public TitleEventAttribute() : base(typeof(AccessPointEventTypeTitle)) { }
        }
        #endregion

        /// <summary>
        /// Inheriting from AccessPointBaseAPI.Commands lets the base class's public constants also
        /// be named through this class, by ordinary C# static member lookup. Each value is the
        /// snake_case form of its member name, for example OpenTimed is "open_timed".
        /// </summary>
        [ApiCommands]
        public abstract class Commands : AccessPointBaseAPI.Commands
        {
            [TitleCommand]
            public const string Open = "open";

            [TitleCommand]
            public const string OpenTimed = "open_timed";

            [TitleCommand]
            public const string Close = "close";

            /// <summary>
            /// The four block values match the event constants of the same names in Events; they
            /// live in different nested classes, so the identical strings don't clash, but a bare
            /// string such as "absolute_block_on" alone doesn't show whether it names a command or
            /// an event.
            /// </summary>
            [TitleCommand]
            public const string RelativeBlockOn = "relative_block_on";

            [TitleCommand]
            public const string RelativeBlockOff = "relative_block_off";

            [TitleCommand]
            public const string AbsoluteBlockOn = "absolute_block_on";

            [TitleCommand]
            public const string AbsoluteBlockOff = "absolute_block_off";

            [TitleCommand]
            public const string GuardArm = "guard_arm";

            [TitleCommand]
            public const string GuardDisarm = "guard_disarm";

            [TitleCommand]
            public const string EmergencyOn = "emergency_on";

            [TitleCommand]
            public const string EmergencyOff = "emergency_off";

            [TitleCommand]
            public const string Reinitialize = "reinitialize";

            /// <summary>
            /// Protected, like the other nested constructors, so the container can be derived but
            /// not instantiated directly.
            /// </summary>
            protected Commands() { }
        }

        /// <summary>
        /// Unlike Commands and Events, this class has no base, so it exposes only the single key
        /// declared here.
        /// </summary>
        [ApiStates]
        public abstract class States
        {
            /// <summary>
            /// The key "state" is declared to return AccessPointDoorState, and its title comes from
            /// the shared BaseAPITitle resource rather than a door-specific one.
            /// </summary>
            [ApiReturn(typeof(AccessPointDoorState))]
            [TitleLocalized(typeof(BaseAPITitle))]
            public const string State = "state";
            protected States() { }
        }

        [ApiEvents]
        public abstract class Events : AccessPointBaseAPI.Events
        {
            /// <summary>
            /// The generic argument matches the state type declared on States.State; if the door
            /// state type changes, both attributes need to change together. Title and description
            /// both come from BaseAPITitle.
            /// </summary>
            [ApiReturn(typeof(Brivimex.API.Events.StateChangedEvent<AccessPointDoorState>))]
            [EventCategory(EventCategoryType.AccessPoint)]
            [TitleLocalized(typeof(BaseAPITitle))]
            [DescriptionLocalized(typeof(BaseAPITitle))]
            public const string StateChanged = "state_changed";

            /// <summary>
            /// From here on each event returns AccessPointEvent, carries TitleEvent and
            /// EventIsVerbalized, and is tagged with the AccessPoint category plus whatever extra
            /// categories it lists.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventCategory(EventCategoryType.Guard)]
            [EventIsVerbalized]
            public const string AccessGranted = "access_granted";

            /// <summary>
            /// The AccessDenial category on top of AccessPoint marks this as the denial counterpart
            /// of AccessGranted, which is tagged Guard instead.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventCategory(EventCategoryType.AccessDenial)]
            [EventIsVerbalized]
            public const string AccessDenied = "access_denied";

            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventIsVerbalized]
            public const string Opened = "opened";

            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventIsVerbalized]
            public const string Closed = "closed";

            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventIsVerbalized]
            public const string Busy = "busy";

            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventIsVerbalized]
            public const string CommandRejected = "command_rejected";

            /// <summary>
            /// Broken adds the Hardware category, unlike BrokenClosed below, which is tagged
            /// AccessPoint only.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventCategory(EventCategoryType.Hardware)]
            [EventIsVerbalized]
            public const string Broken = "broken";

            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventIsVerbalized]
            public const string BrokenClosed = "broken_closed";

            /// <summary>
            /// Of the open-state events, LeftOpen alone also carries the Alarm category.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventCategory(EventCategoryType.Alarm)]
            [EventIsVerbalized]
            public const string LeftOpen = "left_open";

            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventIsVerbalized]
            public const string OpenClosed = "open_closed";

            /// <summary>
            /// EmergencyOpened is tagged Hardware, while EmergencyRestored is tagged AccessPoint
            /// only.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventCategory(EventCategoryType.Hardware)]
            [EventIsVerbalized]
            public const string EmergencyOpened = "emergency_opened";

            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventIsVerbalized]
            public const string EmergencyRestored = "emergency_restored";

            /// <summary>
            /// Same string as Commands.AbsoluteBlockOn; the same holds for the other three block
            /// events that follow.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventIsVerbalized]
            public const string AbsoluteBlockOn = "absolute_block_on";

            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventIsVerbalized]
            public const string AbsoluteBlockOff = "absolute_block_off";

            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventIsVerbalized]
            public const string RelativeBlockOn = "relative_block_on";

            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventIsVerbalized]
            public const string RelativeBlockOff = "relative_block_off";

            /// <summary>
            /// The guard events are tagged Audit; GuardArmFailed also carries Alarm.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventCategory(EventCategoryType.Audit)]
            [EventIsVerbalized]
            public const string GuardArmed = "guard_armed";

            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventCategory(EventCategoryType.Audit)]
            [EventCategory(EventCategoryType.Alarm)]
            [EventIsVerbalized]
            public const string GuardArmFailed = "guard_arm_failed";

            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventCategory(EventCategoryType.Audit)]
            [EventIsVerbalized]
            public const string GuardDisarmed = "guard_disarmed";

            /// <summary>
            /// Alarm is tagged Audit and Hardware, whereas AlarmReset is tagged Audit and
            /// AlarmSoundOff AccessPoint.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventCategory(EventCategoryType.Audit)]
            [EventCategory(EventCategoryType.Hardware)]
            [EventIsVerbalized]
            public const string Alarm = "alarm";

            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventCategory(EventCategoryType.Audit)]
            [EventIsVerbalized]
            public const string AlarmReset = "alarm_reset";

            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventIsVerbalized]
            public const string AlarmSoundOff = "alarm_sound_off";

            /// <summary>
            /// The five Passage events that follow share the same categories, AccessPoint and
            /// Guard.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventCategory(EventCategoryType.Guard)]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventIsVerbalized]
            public const string PassageRequest = "passage_request";

            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventCategory(EventCategoryType.Guard)]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventIsVerbalized]
            public const string PassageNotCommitted = "passage_not_committed";

            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventCategory(EventCategoryType.Guard)]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventIsVerbalized]
            public const string PassageWaitingConfirmation = "passage_waiting_confirmation";

            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventCategory(EventCategoryType.Guard)]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventIsVerbalized]
            public const string PassageConfirmed = "passage_confirmed";

            [ApiReturn(typeof(AccessPointEvent))]
            [TitleEvent]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventCategory(EventCategoryType.Guard)]
            [EventCategory(EventCategoryType.AccessPoint)]
            [EventIsVerbalized]
            public const string PassageAuthorizeRequest = "passage_authorize_request";

            /// <summary>
            /// Protected constructor, matching the Commands and States containers.
            /// </summary>
            protected Events() { }
        }
        #endregion
    }
}
