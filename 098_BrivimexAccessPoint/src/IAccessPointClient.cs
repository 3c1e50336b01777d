/*
 * Declares the general access point client: a consumer subscribes to state and device-event
 * delivery streams and sends commands, each completing asynchronously with an MqttResult, and the
 * rest of its members come from IAccessPointBaseClient. Every event and command name in the door,
 * turnstile and gateway interfaces also appears here. Code written against this contract therefore
 * sees the union of their members, with state typed only as AccessPointBaseState.
 */
using System.Threading.Tasks;
using Brivimex.AccessPoint.States;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;

namespace Brivimex.AccessPoint;

public interface IAccessPointClient : IAccessPointBaseClient
{
    /// <summary>
    /// Uses the base state type, and the door, turnstile and gateway interfaces redeclare this same
    /// member with their own state types.
    /// </summary>
    IDeliverySubscription<AccessPointBaseState> StateReceived { get; }
    
    /// <summary>
    /// Wraps the base state in the generic StateChangedEvent, where the specialized interfaces use
    /// their own changed-event types.
    /// </summary>
    IDeliverySubscription<API.Events.StateChangedEvent<AccessPointBaseState>> StateChanged { get; }

    /// <summary>
    /// This stream and every stream below carry the same AccessPointEvent payload, so a subscriber
    /// tells events apart by the property it subscribed to, not by payload type.
    /// </summary>
    IDeliverySubscription<AccessPointEvent> AccessGranted { get; }

    IDeliverySubscription<AccessPointEvent> AccessDenied { get; }

    IDeliverySubscription<AccessPointEvent> Opened { get; }

    IDeliverySubscription<AccessPointEvent> Closed { get; }

    IDeliverySubscription<AccessPointEvent> Busy { get; }

    IDeliverySubscription<AccessPointEvent> CommandRejected { get; }

    IDeliverySubscription<AccessPointEvent> Broken { get; }
    
    IDeliverySubscription<AccessPointEvent> Restored { get; }

    IDeliverySubscription<AccessPointEvent> BrokenClosed { get; }

    IDeliverySubscription<AccessPointEvent> LeftOpen { get; }

    IDeliverySubscription<AccessPointEvent> OpenClosed { get; }

    IDeliverySubscription<AccessPointEvent> EmergencyOpened { get; }

    IDeliverySubscription<AccessPointEvent> EmergencyRestored { get; }

    IDeliverySubscription<AccessPointEvent> AbsoluteBlockOn { get; }

    IDeliverySubscription<AccessPointEvent> AbsoluteBlockOff { get; }

    IDeliverySubscription<AccessPointEvent> RelativeBlockOn { get; }

    IDeliverySubscription<AccessPointEvent> RelativeBlockOff { get; }

    IDeliverySubscription<AccessPointEvent> GuardArmed { get; }

    IDeliverySubscription<AccessPointEvent> GuardArmFailed { get; }

    IDeliverySubscription<AccessPointEvent> GuardDisarmed { get; }
    
    IDeliverySubscription<AccessPointEvent> Alarm { get; }
    
    IDeliverySubscription<AccessPointEvent> AlarmReset { get; }
    
    IDeliverySubscription<AccessPointEvent> AlarmSoundOff { get; }

    IDeliverySubscription<AccessPointEvent> PassageRequest { get; }

    IDeliverySubscription<AccessPointEvent> PassageNotCommitted { get; }

    IDeliverySubscription<AccessPointEvent> PassageWaitingConfirmation { get; }

    IDeliverySubscription<AccessPointEvent> PassageConfirmed { get; }
    
    IDeliverySubscription<AccessPointEvent> PassageAuthorizeRequest { get; }
    
    IDeliverySubscription<AccessPointEvent> PassageFreeOn { get; }
    
    IDeliverySubscription<AccessPointEvent> PassageFreeOff { get; }
    
    IDeliverySubscription<AccessPointEvent> IdentifierCollected { get; }

    IDeliverySubscription<AccessPointEvent> SubjectInside { get; }
    
    IDeliverySubscription<AccessPointEvent> SubjectBlocked { get; }
    
    /// <summary>
    /// Every command has the same shape: an optional RequestParameters that defaults to null, and a
    /// Task of an untyped MqttResult with no response body.
    /// </summary>
    Task<MqttResult> Open(RequestParameters? parameters = null);
    
    /// <summary>
    /// The direction is fixed by the method name, not passed as an argument, so each new direction
    /// adds methods here and in every implementation.
    /// </summary>
    Task<MqttResult> OpenDirection0(RequestParameters? parameters = null);
    
    Task<MqttResult> OpenDirection1(RequestParameters? parameters = null);

    Task<MqttResult> OpenTimed(RequestParameters? parameters = null);

    Task<MqttResult> OpenTimedDirection0(RequestParameters? parameters = null);

    Task<MqttResult> OpenTimedDirection1(RequestParameters? parameters = null);

    Task<MqttResult> Close(RequestParameters? parameters = null);

    Task<MqttResult> CloseDirection0(RequestParameters? parameters = null);

    Task<MqttResult> CloseDirection1(RequestParameters? parameters = null);

    Task<MqttResult> OnRelativeBlock(RequestParameters? parameters = null);

    Task<MqttResult> OffRelativeBlock(RequestParameters? parameters = null);

    Task<MqttResult> OnAbsoluteBlock(RequestParameters? parameters = null);

    Task<MqttResult> OffAbsoluteBlock(RequestParameters? parameters = null);

    Task<MqttResult> GuardArm(RequestParameters? parameters = null);

    Task<MqttResult> GuardDisarm(RequestParameters? parameters = null);

    Task<MqttResult> EmergencyOn(RequestParameters? parameters = null);

    Task<MqttResult> EmergencyOff(RequestParameters? parameters = null);
}
