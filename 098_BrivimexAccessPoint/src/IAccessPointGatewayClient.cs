/*
 * Declares the gateway client, with state typed as AccessPointGatewayState and its own
 * changed-event type. Unlike the door, it offers direction-specific open and close commands and
 * the Restored, PassageFreeOn/Off and SubjectInside/SubjectBlocked streams. Unlike the general
 * contract, it has no LeftOpen, OpenClosed, guard or IdentifierCollected members. It also has no
 * undirected OpenTimed, only the Direction0 and Direction1 timed forms.
 */
using System.Threading.Tasks;
using Brivimex.AccessPoint.Events;
using Brivimex.AccessPoint.States;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;

namespace Brivimex.AccessPoint;

public interface IAccessPointGatewayClient : IAccessPointBaseClient
{
    /// <summary>
    /// Narrows the state stream to AccessPointGatewayState.
    /// </summary>
    IDeliverySubscription<AccessPointGatewayState> StateReceived { get; }
    
    IDeliverySubscription<AccessPointGatewayStateChangedEvent> StateChanged { get; }

    IDeliverySubscription<AccessPointEvent> AccessGranted { get; }

    IDeliverySubscription<AccessPointEvent> AccessDenied { get; }

    IDeliverySubscription<AccessPointEvent> Opened { get; }

    IDeliverySubscription<AccessPointEvent> Closed { get; }

    IDeliverySubscription<AccessPointEvent> Busy { get; }

    IDeliverySubscription<AccessPointEvent> CommandRejected { get; }

    IDeliverySubscription<AccessPointEvent> Broken { get; }
    
    /// <summary>
    /// Restored is declared here and on the general client only, not on the door or turnstile
    /// contracts.
    /// </summary>
    IDeliverySubscription<AccessPointEvent> Restored { get; }

    IDeliverySubscription<AccessPointEvent> BrokenClosed { get; }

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
    
    IDeliverySubscription<AccessPointEvent> PassageFreeOn { get; }
    
    IDeliverySubscription<AccessPointEvent> PassageFreeOff { get; }
    
    /// <summary>
    /// SubjectInside and SubjectBlocked, like PassageFreeOn and PassageFreeOff above, are shared
    /// with the general client only.
    /// </summary>
    IDeliverySubscription<AccessPointEvent> SubjectInside { get; }
    
    IDeliverySubscription<AccessPointEvent> SubjectBlocked { get; }
    
    Task<MqttResult> Open(RequestParameters? parameters = null);
    
    Task<MqttResult> OpenDirection0(RequestParameters? parameters = null);
    
    Task<MqttResult> OpenDirection1(RequestParameters? parameters = null);

    /// <summary>
    /// Timed opening is offered only per direction, so unlike Open there is no undirected timed
    /// form on this contract.
    /// </summary>
    Task<MqttResult> OpenTimedDirection0(RequestParameters? parameters = null);

    Task<MqttResult> OpenTimedDirection1(RequestParameters? parameters = null);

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
