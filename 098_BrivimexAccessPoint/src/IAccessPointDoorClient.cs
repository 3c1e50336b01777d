/*
 * Declares the door client, which follows the general client's subscribe-then-command pattern but
 * types state as AccessPointDoorState and has its own changed-event type. Compared with the
 * general contract, it has no direction-specific commands and none of the Restored,
 * PassageFreeOn/Off, IdentifierCollected or SubjectInside/SubjectBlocked streams. It keeps the
 * guard streams along with GuardArm and GuardDisarm.
 */
using System.Threading.Tasks;
using Brivimex.AccessPoint.Events;
using Brivimex.AccessPoint.States;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;

namespace Brivimex.AccessPoint;

public interface IAccessPointDoorClient : IAccessPointBaseClient
{
    /// <summary>
    /// Narrows the state stream to AccessPointDoorState, so subscribers receive the door state type
    /// directly rather than the base state.
    /// </summary>
    IDeliverySubscription<AccessPointDoorState> StateReceived { get; }
    
    /// <summary>
    /// Uses a door-specific changed-event type instead of the generic StateChangedEvent.
    /// </summary>
    IDeliverySubscription<AccessPointDoorStateChangedEvent> StateChanged { get; }

    IDeliverySubscription<AccessPointEvent> AccessGranted { get; }

    IDeliverySubscription<AccessPointEvent> AccessDenied { get; }

    IDeliverySubscription<AccessPointEvent> Opened { get; }

    IDeliverySubscription<AccessPointEvent> Closed { get; }

    IDeliverySubscription<AccessPointEvent> Busy { get; }

    IDeliverySubscription<AccessPointEvent> CommandRejected { get; }

    IDeliverySubscription<AccessPointEvent> Broken { get; }

    IDeliverySubscription<AccessPointEvent> BrokenClosed { get; }

    IDeliverySubscription<AccessPointEvent> LeftOpen { get; }

    IDeliverySubscription<AccessPointEvent> OpenClosed { get; }

    IDeliverySubscription<AccessPointEvent> EmergencyOpened { get; }

    IDeliverySubscription<AccessPointEvent> EmergencyRestored { get; }

    IDeliverySubscription<AccessPointEvent> AbsoluteBlockOn { get; }

    IDeliverySubscription<AccessPointEvent> AbsoluteBlockOff { get; }

    IDeliverySubscription<AccessPointEvent> RelativeBlockOn { get; }

    IDeliverySubscription<AccessPointEvent> RelativeBlockOff { get; }

    /// <summary>
    /// Guard streams pair with the GuardArm and GuardDisarm commands below, and the turnstile and
    /// gateway contracts have neither.
    /// </summary>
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

    /// <summary>
    /// Open, OpenTimed and Close take no direction, and this contract has none of the Direction0 or
    /// Direction1 variants that the other device kinds offer.
    /// </summary>
    Task<MqttResult> Open(RequestParameters? parameters = null);

    Task<MqttResult> OpenTimed(RequestParameters? parameters = null);

    Task<MqttResult> Close(RequestParameters? parameters = null);
    
    Task<MqttResult> OnRelativeBlock(RequestParameters? parameters = null);

    Task<MqttResult> OffRelativeBlock(RequestParameters? parameters = null);

    Task<MqttResult> OnAbsoluteBlock(RequestParameters? parameters = null);

    Task<MqttResult> OffAbsoluteBlock(RequestParameters? parameters = null);

    Task<MqttResult> GuardArm(RequestParameters? parameters = null);

    Task<MqttResult> GuardDisarm(RequestParameters? parameters = null);

    Task<MqttResult> EmergencyOn(RequestParameters? parameters = null);

    Task<MqttResult> EmergencyOff(RequestParameters? parameters = null);
}
