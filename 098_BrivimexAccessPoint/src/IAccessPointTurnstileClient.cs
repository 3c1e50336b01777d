/*
 * Declares the turnstile client, with state typed as AccessPointTurnstileState and its own
 * changed-event type. It adds IdentifierCollected and direction-specific commands but drops the
 * undirected Open and OpenTimed, so every open request names a direction. It has no guard events
 * or guard commands, and none of the Restored, PassageFreeOn/Off or SubjectInside/SubjectBlocked
 * streams.
 */
using System.Threading.Tasks;
using Brivimex.AccessPoint.Events;
using Brivimex.AccessPoint.States;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;

namespace Brivimex.AccessPoint;

public interface IAccessPointTurnstileClient : IAccessPointBaseClient
{
    /// <summary>
    /// Narrows the state stream to AccessPointTurnstileState.
    /// </summary>
    IDeliverySubscription<AccessPointTurnstileState> StateReceived { get; }
    
    IDeliverySubscription<AccessPointTurnstileStateChangedEvent> StateChanged { get; }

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

    IDeliverySubscription<AccessPointEvent> Alarm { get; }
    
    IDeliverySubscription<AccessPointEvent> AlarmReset { get; }
    
    IDeliverySubscription<AccessPointEvent> AlarmSoundOff { get; }

    IDeliverySubscription<AccessPointEvent> PassageRequest { get; }

    IDeliverySubscription<AccessPointEvent> PassageNotCommitted { get; }

    IDeliverySubscription<AccessPointEvent> PassageWaitingConfirmation { get; }

    IDeliverySubscription<AccessPointEvent> PassageConfirmed { get; }
    
    IDeliverySubscription<AccessPointEvent> PassageAuthorizeRequest { get; }
    
    /// <summary>
    /// IdentifierCollected is shared only with the general client, and the door and gateway
    /// contracts do not declare it.
    /// </summary>
    IDeliverySubscription<AccessPointEvent> IdentifierCollected { get; }

    /// <summary>
    /// Opening always names a direction, because a caller holding only a turnstile client has no
    /// undirected Open or OpenTimed to fall back on.
    /// </summary>
    Task<MqttResult> OpenDirection0(RequestParameters? parameters = null);

    Task<MqttResult> OpenDirection1(RequestParameters? parameters = null);

    Task<MqttResult> OpenTimedDirection0(RequestParameters? parameters = null);

    Task<MqttResult> OpenTimedDirection1(RequestParameters? parameters = null);

    /// <summary>
    /// Close, unlike opening, is offered both undirected and per direction.
    /// </summary>
    Task<MqttResult> Close(RequestParameters? parameters = null);

    Task<MqttResult> CloseDirection0(RequestParameters? parameters = null);

    Task<MqttResult> CloseDirection1(RequestParameters? parameters = null);
    
    Task<MqttResult> OnRelativeBlock(RequestParameters? parameters = null);

    Task<MqttResult> OffRelativeBlock(RequestParameters? parameters = null);

    Task<MqttResult> OnAbsoluteBlock(RequestParameters? parameters = null);

    Task<MqttResult> OffAbsoluteBlock(RequestParameters? parameters = null);

    Task<MqttResult> EmergencyOn(RequestParameters? parameters = null);

    Task<MqttResult> EmergencyOff(RequestParameters? parameters = null);
}
