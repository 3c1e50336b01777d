using Brivimex.AccessPoint.Commands;
using Brivimex.AccessPoint.Events;
using Brivimex.AccessPoint.Resources;
using Brivimex.AccessPoint.States;
using Brivimex.API;
using Brivimex.API.Events;
using Brivimex.API.Resources;
using Brivimex.Event;
using Title = System.TitleLocalizedAttribute;

namespace Brivimex.AccessPoint
{
	/// <summary>
	/// Brivimex Access Point API, containing Commands, Events and States applicable to all peripherals of type "access point".
	/// </summary>
	[ApiEndpoint(Name, "/access_point/{name}")]
	[AccessPointAPI.Title]
    [AccessPointAPI.Description]
	public abstract class AccessPointAPI : AccessPointBaseAPI
	{
		/// <summary>
		/// Route name of this API; the ApiEndpoint attribute pairs it with "/access_point/{name}",
		/// the same template as AccessPointBaseAPI.SignatureBase, so both classes address the same
		/// peripherals.
		/// </summary>
		public const string Name = "access_point";

		/// <summary>
		/// Protected because the class only holds nested name catalogs and attribute types; it is
		/// never meant to be created, only read by reflection or derived from.
		/// </summary>
		protected AccessPointAPI() { }

        /// <summary>
        /// Gives the API its localized title from the AccessPointAPITitle resource, so the
        /// attribute can be applied without naming the resource each time.
        /// </summary>
        public class TitleAttribute : Title
        {
            public TitleAttribute() : base(typeof(AccessPointAPITitle))
            {
            }
        }
        
        /// <summary>
        /// Localized description of the API, read from the AccessPointAPIDescription resource; it
        /// is applied to the class together with TitleAttribute.
        /// </summary>
        public class DescriptionAttribute : DescriptionLocalizedAttribute
	    {
	        public DescriptionAttribute() : base(typeof(AccessPointAPIDescription))
	        {
	        }
	    }
        
                
		/// <summary>
		///     Command title class.
		/// </summary>
        public class TitleCommandAttribute : Title
        {
            /// <summary>
            /// Every command here takes its title from AccessPointCommandTypeTitle, presumably
            /// looked up by the command's own name, so a new command constant needs a matching
            /// entry in that resource.
            /// </summary>
            public TitleCommandAttribute() : base(typeof(AccessPointCommandTypeTitle))
            {
            }
        }
        
        /// <summary>
        ///     Event title class.
        /// </summary>
        public class TitleEventAttribute : Title
        {
            /// <summary>
            /// Event titles come from AccessPointEventTypeTitle, separate from the command titles;
            /// this matters because several event values, such as "absolute_block_on", are the same
            /// strings as command values.
            /// </summary>
            public TitleEventAttribute() : base(typeof(AccessPointEventTypeTitle))
            {
            }
        }

		/// <summary>
		///     Commands resource.
		/// </summary>
		[ApiCommands]
		public new abstract class Commands : AccessPointBaseAPI.Commands
		{
			#region Actuator
            /// <summary>
			///     Opens the access point in any direction.
			/// </summary>
			[AccessPointAPI.TitleCommand]
			public const string Open = "open";
			
			/// <summary>
			///     Opens the access point in direction 0.
			/// </summary>
			[AccessPointAPI.TitleCommand]
			public const string OpenDirection0 = "open_direction_0";
			
            /// <summary>
            ///     Opens the access point in direction 1.
            /// </summary>
			[AccessPointAPI.TitleCommand]
			public const string OpenDirection1 = "open_direction_1";
			
			/// <summary>
			/// Unlike Open, the timed variants and the block, emergency and reinitialize commands
			/// declare no ApiArgument or ApiReturn; any duration or parameters they need are not
			/// described here.
			/// </summary>
			[AccessPointAPI.TitleCommand]
			public const string OpenTimed = "open_timed";

            /// <summary>
            /// Timed opening limited to direction 0; the direction split follows the same pattern
            /// as OpenDirection0.
            /// </summary>
            [AccessPointAPI.TitleCommand]
			public const string OpenTimedDirection0 = "open_timed_direction_0";
			
			/// <summary>
			/// Timed opening limited to direction 1.
			/// </summary>
			[AccessPointAPI.TitleCommand]
			public const string OpenTimedDirection1 = "open_timed_direction_1";

            /// <summary>
            ///     Closes the access point.
            /// </summary>
            [AccessPointAPI.TitleCommand]
			public const string Close = "close";

            /// <summary>
            ///     Closes the access point in direction 0.
            /// </summary>
            [AccessPointAPI.TitleCommand]
			public const string CloseDirection0 = "close_direction_0";

            /// <summary>
            ///     Closes the access point in direction 1.
            /// </summary>
            [AccessPointAPI.TitleCommand]
			public const string CloseDirection1 = "close_direction_1";
			#endregion
			
			#region Control
            /// <summary>
            /// Relative and absolute block are two separate modes, each switched by its own on/off
            /// pair; the Events catalog reports both with values of the same name.
            /// </summary>
            [AccessPointAPI.TitleCommand]
			public const string RelativeBlockOn = "relative_block_on";
			
			/// <summary>
			/// Turns relative block off; it has no effect on absolute block.
			/// </summary>
			[AccessPointAPI.TitleCommand]
			public const string RelativeBlockOff = "relative_block_off";

            /// <summary>
            /// Absolute block is the other block mode; its on and off commands are paired the same
            /// way as the relative ones.
            /// </summary>
            [AccessPointAPI.TitleCommand]
            public const string AbsoluteBlockOn = "absolute_block_on";

			/// <summary>
			/// Turns absolute block off; it has no effect on relative block.
			/// </summary>
			[AccessPointAPI.TitleCommand]
			public const string AbsoluteBlockOff = "absolute_block_off";
			
			/// <summary>
			///     Arms the access point, making it treat any open event as an alarm.
			/// </summary>
			[AccessPointAPI.TitleCommand]
			public const string GuardArm = "guard_arm";

			/// <summary>
			///     Disarms the access point, making it stop treating events as alarms.
			/// </summary>
			[AccessPointAPI.TitleCommand]
			public const string GuardDisarm = "guard_disarm";
			
			/// <summary>
			/// Emergency mode; the EmergencyOpened and EmergencyRestored events report the opening
			/// and closing that result from it.
			/// </summary>
			[AccessPointAPI.TitleCommand]
			public const string EmergencyOn = "emergency_on";
			
			/// <summary>
			/// Ends emergency mode; EmergencyRestored reports the closing that follows.
			/// </summary>
			[AccessPointAPI.TitleCommand]
			public const string EmergencyOff = "emergency_off";
			#endregion
			
			#region Model
			/// <summary>
			/// The only command in the Model region. It declares no argument or return type.
			/// </summary>
			[AccessPointAPI.TitleCommand]
            public const string Reinitialize = "reinitialize";
			#endregion
		}

		/// <summary>
		///     Events resource.
		/// </summary>
        [ApiEvents]
        public new abstract class Events : AccessPointBaseAPI.Events
		{
            #region Model

			/// <summary>
			///     Generated when the state of the peripheral is updated.
			/// </summary>
			[ApiReturn(typeof(StateChangedEvent<AccessPointBaseState>))]
            [TitleLocalized(typeof(BaseAPITitle))]
            [DescriptionLocalized(typeof(BaseAPITitle))]
            [EventCategory(EventCategoryType.Diagnostics)]
			public const string StateChanged = "state_changed";

			#endregion
			
			#region Passage
			/// <summary>
			///     Generated when someone is granted access.
			/// </summary>
			[ApiReturn(typeof(AccessPointEvent))]
			[AccessPointAPI.TitleEvent]
			[EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Access)]
			public const string AccessGranted = "access_granted";

			/// <summary>
			///     Generated when someone is denied access.
			/// </summary>
			[ApiReturn(typeof(AccessPointEvent))]
			[AccessPointAPI.TitleEvent]
			[EventCategory(EventCategoryType.Access)]
			[EventCategory(EventCategoryType.AccessDenial)]
			public const string AccessDenied = "access_denied";

			/// <summary>
			///     Generated when the access point is opened.
			/// </summary>
			[ApiReturn(typeof(AccessPointEvent))]
			[AccessPointAPI.TitleEvent]
			[EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
			public const string Opened = "opened";

			/// <summary>
			///     Generated when the access point is closed.
			/// </summary>
			[ApiReturn(typeof(AccessPointEvent))]
			[AccessPointAPI.TitleEvent]
			[EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
			public const string Closed = "closed";
			
			/// <summary>
			///     Generated when the access point receives a command that cannot be executed.
			/// </summary>
			[ApiReturn(typeof(AccessPointEvent))]
			[AccessPointAPI.TitleEvent]
			[EventCategory(EventCategoryType.Access)]
			[EventCategory(EventCategoryType.Diagnostics)]
			public const string Busy = "busy";
			
			/// <summary>
			///     Generated when the access point receives a command but its state is invalid.
			/// </summary>
			[ApiReturn(typeof(AccessPointEvent))]
			[AccessPointAPI.TitleEvent]
			[EventCategory(EventCategoryType.Access)]
			[EventCategory(EventCategoryType.Diagnostics)]
			public const string CommandRejected = "command_rejected";

			/// <summary>
			///     Generated when the access point reports some type of specific failure.
			/// </summary>
			[ApiReturn(typeof(AccessPointEvent))]
            [AccessPointAPI.TitleEvent]
			[EventCategory(EventCategoryType.Access)]
			[EventCategory(EventCategoryType.Hardware)]
			public const string Broken = "broken";

			/// <summary>
			///     Generated when the access point is no longer in a specific failure.
			/// </summary>
			[ApiReturn(typeof(AccessPointEvent))]
			[AccessPointAPI.TitleEvent]
			[EventCategory(EventCategoryType.Access)]
			[EventCategory(EventCategoryType.Diagnostics)]
			public const string Restored = "restored";

			/// <summary>
			///     Generated when the access point closes because it was broken.
			/// </summary>
			[ApiReturn(typeof(AccessPointEvent))]
			[AccessPointAPI.TitleEvent]
			[EventCategory(EventCategoryType.Access)]
			[EventCategory(EventCategoryType.Diagnostics)]
			public const string BrokenClosed = "broken_closed";
			
			/// <summary>
			///     Generated when the access point is left open for more than it is supposed to.
			/// </summary>
			[ApiReturn(typeof(AccessPointEvent))]
			[AccessPointAPI.TitleEvent]
			[EventCategory(EventCategoryType.Access)]
			[EventCategory(EventCategoryType.Diagnostics)]
			[EventCategory(EventCategoryType.Warning)]
			public const string LeftOpen = "left_open";

			/// <summary>
			///     Generated when the access point is closed after it has been open for more than it is supposed to.
			/// </summary>
			[ApiReturn(typeof(AccessPointEvent))]
			[AccessPointAPI.TitleEvent]
			[EventCategory(EventCategoryType.Access)]
			[EventCategory(EventCategoryType.Diagnostics)]
			public const string OpenClosed = "open_closed";

			/// <summary>
            ///     Generated when emergency mode is turned on and the access point becomes open due to this.
            /// </summary>
			[ApiReturn(typeof(AccessPointEvent))]
            [AccessPointAPI.TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Hardware)]
			public const string EmergencyOpened = "emergency_opened";

            /// <summary>
            ///     Generated when emergency mode is turned off and the access point becomes closed due to this.
            /// </summary>
		    [ApiReturn(typeof(AccessPointEvent))]
            [AccessPointAPI.TitleEvent]
            [EventCategory(EventCategoryType.Access)]
		    [EventCategory(EventCategoryType.Diagnostics)]
			public const string EmergencyRestored = "emergency_restored";
            #endregion
			
			#region Control
			/// <summary>
            ///     Generated when the absolute block mode is turned on.
			/// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [AccessPointAPI.TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
            public const string AbsoluteBlockOn = "absolute_block_on";
 
            /// <summary>
            ///     Generated when the absolute block mode is turned off.
			/// </summary>
			[ApiReturn(typeof(AccessPointEvent))]
            [AccessPointAPI.TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
			public const string AbsoluteBlockOff = "absolute_block_off";

			/// <summary>
            ///     Generated when the relative block mode is turned on.
			/// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [AccessPointAPI.TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
            public const string RelativeBlockOn = "relative_block_on";
			
			/// <summary>
            ///     Generated when the relative block mode is turned off.
			/// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [AccessPointAPI.TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
            public const string RelativeBlockOff = "relative_block_off";
			
			/// <summary>
			///     Generated when the access point becomes armed.
			/// </summary>
			[ApiReturn(typeof(AccessPointEvent))]
            [AccessPointAPI.TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Guard)]
			public const string GuardArmed = "guard_armed";

			/// <summary>
			///     Generated when the access point tries to become armed but fails.
			/// </summary>
			[ApiReturn(typeof(AccessPointEvent))]
            [AccessPointAPI.TitleEvent]
            [EventCategory(EventCategoryType.Access)]
			[EventCategory(EventCategoryType.Guard)]
			[EventCategory(EventCategoryType.Warning)]
			public const string GuardArmFailed = "guard_arm_failed";

			/// <summary>
			///     Generated when the access point becomes disarmed.
			/// </summary>
			[ApiReturn(typeof(AccessPointEvent))]
            [AccessPointAPI.TitleEvent]
            [EventCategory(EventCategoryType.Access)]
			[EventCategory(EventCategoryType.Guard)]
			public const string GuardDisarmed = "guard_disarmed";

			/// <summary>
			///     Generated when the access point becomes in alarm mode.
			/// </summary>
			[ApiReturn(typeof(AccessPointEvent))]
            [AccessPointAPI.TitleEvent]
            [EventCategory(EventCategoryType.Access)]
			[EventCategory(EventCategoryType.Guard)]
            [EventCategory(EventCategoryType.Hardware)]
			public const string Alarm = "alarm";

			/// <summary>
			///     Generated when the access point comes out of alarm mode.
			/// </summary>
			[ApiReturn(typeof(AccessPointEvent))]
			[AccessPointAPI.TitleEvent]
            [EventCategory(EventCategoryType.Access)]
			[EventCategory(EventCategoryType.Guard)]
			public const string AlarmReset = "alarm_reset";

            /// <summary>
            ///     Generated when the sound of the access point is stopped by an user request and guard has no remaining events.
            /// </summary>
			[ApiReturn(typeof(AccessPointEvent))]
            [AccessPointAPI.TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
			public const string AlarmSoundOff = "alarm_sound_off";
			#endregion
			
			#region Other
			/// <summary>
			///     Generated when someone requests passage.
			/// </summary>
			[ApiReturn(typeof(AccessPointEvent))]
            [AccessPointAPI.TitleEvent]
            [EventCategory(EventCategoryType.Access)]
			[EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
			public const string PassageRequest = "passage_request";

			/// <summary>
			///     Generated when someone requests passage and it is denied because of a timeout.
			/// </summary>
			[ApiReturn(typeof(AccessPointEvent))]
            [AccessPointAPI.TitleEvent]
            [EventCategory(EventCategoryType.Access)]
			[EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
			public const string PassageNotCommitted = "passage_not_committed";

			/// <summary>
			///     Generated when someone requests passage and the access point is waiting for the confirmation.
			/// </summary>
			[ApiReturn(typeof(AccessPointEvent))]
            [AccessPointAPI.TitleEvent]
            [EventCategory(EventCategoryType.Access)]
			[EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
			public const string PassageWaitingConfirmation = "passage_waiting_confirmation";

			/// <summary>
			///     Generated when someone confirms passage.
			/// </summary>
			[ApiReturn(typeof(AccessPointEvent))]
            [AccessPointAPI.TitleEvent]
            [EventCategory(EventCategoryType.Access)]
			[EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
			public const string PassageConfirmed = "passage_confirmed";

			/// <summary>
			///     Generated when someone requests passage using a general purpose version of the protocol.
			/// </summary>
			[ApiReturn(typeof(AccessPointEvent))]
            [AccessPointAPI.TitleEvent]
            [EventCategory(EventCategoryType.Access)]
			[EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
			public const string PassageAuthorizeRequest = "passage_authorize_request";

			/// <summary>
            ///     Generated when someone presses the free passage button.
			/// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [AccessPointAPI.TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
            public const string PassageFreeOn = "passage_free_on";

            /// <summary>
            ///     Generated when someone releases the free passage button.
            /// </summary>
			[ApiReturn(typeof(AccessPointEvent))]
            [AccessPointAPI.TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
			public const string PassageFreeOff = "passage_free_off";

            /// <summary>
            ///     Generated when someone shows a valid id to the access point.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [AccessPointAPI.TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
            public const string IdentifierCollected = "identifier_collected";
            
            /// <summary>
            /// Same category set as IdentifierCollected (PASSAGE, ATTEMPT, INFORM); SubjectBlocked
            /// adds WARNING on top of these.
            /// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [AccessPointAPI.TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
			public const string SubjectInside = "subject_inside";

			/// <summary>
			///     Generated when passage is blocked for the subject that just entered, comes from operation mode sent in payload.
			/// </summary>
            [ApiReturn(typeof(AccessPointEvent))]
            [AccessPointAPI.TitleEvent]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Diagnostics)]
			[EventCategory(EventCategoryType.Warning)]
			public const string SubjectBlocked = "subject_blocked";
			#endregion
		}

		/// <summary>
		///     States resource.
		/// </summary>
		[ApiStates]
		public abstract class States
		{
			/// <summary>
			/// The single state resource; it returns the base state type, the same type the
			/// StateChanged event wraps in StateChangedEvent.
			/// </summary>
			[ApiReturn(typeof(AccessPointBaseState))]
            [TitleLocalized(typeof(BaseAPITitle))]
			public const string State = "state";
		}
	}
}
