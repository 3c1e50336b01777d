using System.Diagnostics.CodeAnalysis;
using Brivimex.API;
using Brivimex.API.Events;
using Brivimex.Event;
using Brivimex.Event.Verbalized;
using Brivimex.AccessPoint.States;

namespace Brivimex.AccessPoint
{
  /// <summary>
  /// Defines an access point turnstile
  /// </summary>
  [ApiEndpoint(AccessPointTurnstileAPI.Name, "/access_point/{name}")]
  [AccessPointTurnstileAPI.Title]
  [AccessPointTurnstileAPI.Description]
  [SuppressMessage("ReSharper", "InconsistentNaming")]
  [SuppressMessage("ReSharper", "UnusedType.Global")]
  [SuppressMessage("ReSharper", "UnusedMember.Global")]
  public abstract class AccessPointTurnstileAPI : AccessPointBaseAPI
  {
    /// <summary>
    /// Defines the name
    /// </summary>
    public const string Name = "access_point_turnstile";

    #region Localized

    /// <summary>
    /// Defines the title metadata
    /// </summary>
    public class TitleAttribute : TitleLocalizedAttribute
    {
      /// <summary>
      /// Initializes a new instance of the <see cref="TitleAttribute"/> class
      /// </summary>
      public TitleAttribute() : base(typeof(Resources.AccessPointTurnstileAPITitle)) { }
    }

    /// <summary>
    /// Defines the description metadata
    /// </summary>
    public class DescriptionAttribute : DescriptionLocalizedAttribute
    {
      /// <summary>
      /// Initializes a new instance of the <see cref="DescriptionAttribute"/> class
      /// </summary>
      public DescriptionAttribute() : base(typeof(Resources.AccessPointTurnstileAPIDescription)) { }
    }

    /// <summary>
    /// Defines the title command metadata
    /// </summary>
    public class TitleCommandAttribute : TitleLocalizedAttribute
    {
      /// <summary>
      /// Initializes a new instance of the <see cref="TitleCommandAttribute"/> class
      /// </summary>
      public TitleCommandAttribute() : base(typeof(Resources.AccessPointCommandTypeTitle)) { }
    }

    /// <summary>
    /// Defines the title event metadata
    /// </summary>
    public class TitleEventAttribute : TitleLocalizedAttribute
    {
      /// <summary>
      /// Initializes a new instance of the <see cref="TitleEventAttribute"/> class
      /// </summary>
      public TitleEventAttribute() : base(typeof(Resources.AccessPointEventTypeTitle)) { }
    }

    #endregion Localized

    /// <summary>
    /// Defines the API commands
    /// </summary>
    [ApiCommands]
    public abstract class Commands : AccessPointBaseAPI.Commands
    {
      #region Command List

      /// <summary>
      /// Define open direction 0 command
      /// </summary>
      [TitleCommand]
      public const string OpenDirection0 = "open_direction_0";
      /// <summary>
      /// Define open direction 1 command
      /// </summary>
      [TitleCommand]
      public const string OpenDirection1 = "open_direction_1";
      /// <summary>
      /// Define open timed direction 0 command
      /// </summary>
      [TitleCommand]
      public const string OpenTimedDirection0 = "open_timed_direction_0";
      /// <summary>
      /// Define open timed direction 1 command
      /// </summary>
      [TitleCommand]
      public const string OpenTimedDirection1 = "open_timed_direction_1";
      /// <summary>
      /// Define close command
      /// </summary>
      [TitleCommand]
      public const string Close = "close";
      /// <summary>
      /// Define close direction 0 command
      /// </summary>
      [TitleCommand]
      public const string CloseDirection0 = "close_direction_0";
      /// <summary>
      /// Define close direction 1 command
      /// </summary>
      [TitleCommand]
      public const string CloseDirection1 = "close_direction_1";
      /// <summary>
      /// Define relative block on command
      /// </summary>
      [TitleCommand]
      public const string RelativeBlockOn = "relative_block_on";
      /// <summary>
      /// Define relative block off command
      /// </summary>
      [TitleCommand]
      public const string RelativeBlockOff = "relative_block_off";
      /// <summary>
      /// Define absolute block on command
      /// </summary>
      [TitleCommand]
      public const string AbsoluteBlockOn = "absolute_block_on";
      /// <summary>
      /// Define absolute block off command
      /// </summary>
      [TitleCommand]
      public const string AbsoluteBlockOff = "absolute_block_off";
      /// <summary>
      /// Define emergency on command
      /// </summary>
      [TitleCommand]
      public const string EmergencyOn = "emergency_on";
      /// <summary>
      /// Define emergency off command
      /// </summary>
      [TitleCommand]
      public const string EmergencyOff = "emergency_off";
      /// <summary>
      /// Define the reinitialize command
      /// </summary>
      [TitleCommand]
      public const string Reinitialize = "reinitialize";

      #endregion Command List
    }

    /// <summary>
    /// Defines the API events
    /// </summary>
    [ApiEvents]
    public abstract class Events : AccessPointBaseAPI.Events
    {
      #region Event List

      /// <summary>
      /// Defines the state changed event
      /// </summary>
      [ApiReturn(typeof(StateChangedEvent<AccessPointTurnstileState>))]
      [EventCategory(EventCategoryType.Diagnostics)]
      [TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
      [DescriptionLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
      public const string StateChanged = "state_changed";

      /// <summary>
      /// Defines the access granted event
      /// </summary>
      [ApiReturn(typeof(AccessPointEvent))]
      [TitleEvent]
      [EventCategory(EventCategoryType.AccessPoint)]
      [EventCategory(EventCategoryType.Access)]
      [EventIsVerbalized]
      public const string AccessGranted = "access_granted";
      /// <summary>
      /// Defines the access denied event
      /// </summary>
      [ApiReturn(typeof(AccessPointEvent))]
      [TitleEvent]
      [EventCategory(EventCategoryType.AccessPoint)]
      [EventCategory(EventCategoryType.AccessDenial)]
      [EventIsVerbalized]
      public const string AccessDenied = "access_denied";
      /// <summary>
      /// Defines the opened event
      /// </summary>
      [ApiReturn(typeof(AccessPointEvent))]
      [TitleEvent]
      [EventCategory(EventCategoryType.AccessPoint)]
      [EventCategory(EventCategoryType.Diagnostics)]
      [EventIsVerbalized]
      public const string Opened = "opened";
      /// <summary>
      /// Defines the closed event
      /// </summary>
      [ApiReturn(typeof(AccessPointEvent))]
      [TitleEvent]
      [EventCategory(EventCategoryType.AccessPoint)]
      [EventCategory(EventCategoryType.Diagnostics)]
      [EventIsVerbalized]
      public const string Closed = "closed";
      /// <summary>
      /// Defines the busy event
      /// </summary>
      [ApiReturn(typeof(AccessPointEvent))]
      [TitleEvent]
      [EventCategory(EventCategoryType.AccessPoint)]
      [EventCategory(EventCategoryType.Diagnostics)]
      [EventIsVerbalized]
      public const string Busy = "busy";
      /// <summary>
      /// Defines the command rejected event
      /// </summary>
      [ApiReturn(typeof(AccessPointEvent))]
      [TitleEvent]
      [EventCategory(EventCategoryType.AccessPoint)]
      [EventCategory(EventCategoryType.Diagnostics)]
      [EventIsVerbalized]
      public const string CommandRejected = "command_rejected";
      /// <summary>
      /// Defines the broken event
      /// </summary>
      [ApiReturn(typeof(AccessPointEvent))]
      [TitleEvent]
      [EventCategory(EventCategoryType.AccessPoint)]
      [EventCategory(EventCategoryType.Hardware)]
      [EventIsVerbalized]
      public const string Broken = "broken";
      /// <summary>
      /// Defines the broken closed event
      /// </summary>
      [ApiReturn(typeof(AccessPointEvent))]
      [TitleEvent]
      [EventCategory(EventCategoryType.AccessPoint)]
      [EventCategory(EventCategoryType.Diagnostics)]
      [EventIsVerbalized]
      public const string BrokenClosed = "broken_closed";
      /// <summary>
      /// Defines the left open event
      /// </summary>
      [ApiReturn(typeof(AccessPointEvent))]
      [TitleEvent]
      [EventCategory(EventCategoryType.AccessPoint)]
      [EventCategory(EventCategoryType.Diagnostics)]
      [EventCategory(EventCategoryType.Warning)]
      [EventIsVerbalized]
      public const string LeftOpen = "left_open";
      /// <summary>
      /// Defines the open closed event
      /// </summary>
      [ApiReturn(typeof(AccessPointEvent))]
      [TitleEvent]
      [EventCategory(EventCategoryType.AccessPoint)]
      [EventCategory(EventCategoryType.Diagnostics)]
      [EventIsVerbalized]
      public const string OpenClosed = "open_closed";
      /// <summary>
      /// Defines the emergency opened event
      /// </summary>
      [ApiReturn(typeof(AccessPointEvent))]
      [TitleEvent]
      [EventCategory(EventCategoryType.AccessPoint)]
      [EventCategory(EventCategoryType.Hardware)]
      [EventIsVerbalized]
      public const string EmergencyOpened = "emergency_opened";
      /// <summary>
      /// Defines the emergency restored event
      /// </summary>
      [ApiReturn(typeof(AccessPointEvent))]
      [TitleEvent]
      [EventCategory(EventCategoryType.AccessPoint)]
      [EventCategory(EventCategoryType.Diagnostics)]
      [EventIsVerbalized]
      public const string EmergencyRestored = "emergency_restored";
      /// <summary>
      /// Defines the absolute block on event
      /// </summary>
      [ApiReturn(typeof(AccessPointEvent))]
      [TitleEvent]
      [EventCategory(EventCategoryType.AccessPoint)]
      [EventCategory(EventCategoryType.Diagnostics)]
      [EventIsVerbalized]
      public const string AbsoluteBlockOn = "absolute_block_on";
      /// <summary>
      /// Defines the absolute block off event
      /// </summary>
      [ApiReturn(typeof(AccessPointEvent))]
      [TitleEvent]
      [EventCategory(EventCategoryType.AccessPoint)]
      [EventCategory(EventCategoryType.Diagnostics)]
      [EventIsVerbalized]
      public const string AbsoluteBlockOff = "absolute_block_off";
      /// <summary>
      /// Defines the relative block on event
      /// </summary>
      [ApiReturn(typeof(AccessPointEvent))]
      [TitleEvent]
      [EventCategory(EventCategoryType.AccessPoint)]
      [EventCategory(EventCategoryType.Diagnostics)]
      [EventIsVerbalized]
      public const string RelativeBlockOn = "relative_block_on";
      /// <summary>
      /// Defines the relative block off event
      /// </summary>
      [ApiReturn(typeof(AccessPointEvent))]
      [TitleEvent]
      [EventCategory(EventCategoryType.AccessPoint)]
      [EventCategory(EventCategoryType.Diagnostics)]
      [EventIsVerbalized]
      public const string RelativeBlockOff = "relative_block_off";
      /// <summary>
      /// Defines the alarm event
      /// </summary>
      [ApiReturn(typeof(AccessPointEvent))]
      [TitleEvent]
      [EventCategory(EventCategoryType.AccessPoint)]
      [EventCategory(EventCategoryType.Alarm)]
      [EventCategory(EventCategoryType.Hardware)]
      [EventIsVerbalized]
      public const string Alarm = "alarm";
      /// <summary>
      /// Defines the alarm reset event
      /// </summary>
      [ApiReturn(typeof(AccessPointEvent))]
      [TitleEvent]
      [EventCategory(EventCategoryType.AccessPoint)]
      [EventCategory(EventCategoryType.Alarm)]
      [EventIsVerbalized]
      public const string AlarmReset = "alarm_reset";
      /// <summary>
      /// Defines the alarm sound off event
      /// </summary>
      [ApiReturn(typeof(AccessPointEvent))]
      [TitleEvent]
      [EventCategory(EventCategoryType.AccessPoint)]
      [EventCategory(EventCategoryType.Diagnostics)]
      [EventIsVerbalized]
      public const string AlarmSoundOff = "alarm_sound_off";
      /// <summary>
      /// Defines the passage request event
      /// </summary>
      [ApiReturn(typeof(AccessPointEvent))]
      [TitleEvent]
      [EventCategory(EventCategoryType.AccessPoint)]
      [EventCategory(EventCategoryType.Access)]
      [EventCategory(EventCategoryType.Diagnostics)]
      [EventIsVerbalized]
      public const string PassageRequest = "passage_request";
      /// <summary>
      /// Defines the passage not committed event
      /// </summary>
      [ApiReturn(typeof(AccessPointEvent))]
      [TitleEvent]
      [EventCategory(EventCategoryType.AccessPoint)]
      [EventCategory(EventCategoryType.Access)]
      [EventCategory(EventCategoryType.Diagnostics)]
      [EventIsVerbalized]
      public const string PassageNotCommitted = "passage_not_committed";
      /// <summary>
      /// Defines the passage waiting confirmation event
      /// </summary>
      [ApiReturn(typeof(AccessPointEvent))]
      [TitleEvent]
      [EventCategory(EventCategoryType.AccessPoint)]
      [EventCategory(EventCategoryType.Access)]
      [EventCategory(EventCategoryType.Diagnostics)]
      [EventIsVerbalized]
      public const string PassageWaitingConfirmation = "passage_waiting_confirmation";
      /// <summary>
      /// Defines the passage confirmated event
      /// </summary>
      [ApiReturn(typeof(AccessPointEvent))]
      [TitleEvent]
      [EventCategory(EventCategoryType.AccessPoint)]
      [EventCategory(EventCategoryType.Access)]
      [EventCategory(EventCategoryType.Diagnostics)]
      [EventIsVerbalized]
      public const string PassageConfirmed = "passage_confirmed";
      /// <summary>
      /// Defines the passage authorize request event
      /// </summary>
      [ApiReturn(typeof(AccessPointEvent))]
      [TitleEvent]
      [EventCategory(EventCategoryType.AccessPoint)]
      [EventCategory(EventCategoryType.Access)]
      [EventCategory(EventCategoryType.Diagnostics)]
      [EventIsVerbalized]
      public const string PassageAuthorizeRequest = "passage_authorize_request";
      /// <summary>
      /// Defines the identifier collected event
      /// </summary>
      [ApiReturn(typeof(AccessPointEvent))]
      [TitleEvent]
      [EventCategory(EventCategoryType.AccessPoint)]
      [EventCategory(EventCategoryType.Access)]
      [EventCategory(EventCategoryType.Diagnostics)]
      [EventIsVerbalized]
      public const string IdentifierCollected = "identifier_collected";

      #endregion Event List
    }

    /// <summary>
    /// Defines the API states
    /// </summary>
    [ApiStates]
    public abstract class States
    {
      #region State List

      /// <summary>
      /// Defines the state state
      /// </summary>
      [ApiReturn(typeof(AccessPointTurnstileState))]
      [TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
      public const string State = "state";

      #endregion State List
    }
  }
}
