/*
 * Wraps one remote turnstile access point as a client. The constructor builds a typed subscription
 * for the state stream and one for each event the device publishes, and the command methods send
 * named commands through the inherited Command helper. Both state subscriptions take no
 * parameters. The event subscriptions after StateChanged all read the same AccessPointEvent
 * payload and differ only by the name filter that picks which deliveries reach them. All
 * subscriptions are created during construction, so they exist as soon as the object does, and
 * each command returns its MQTT result as a task.
 */
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Brivimex.Service;
using Brivimex.API;
using Brivimex.API.Metadata;
using Brivimex.AccessPoint.Events;
using Brivimex.AccessPoint.States;
using Brivimex.Bus.Mqtt;

namespace Brivimex.AccessPoint;

class AccessPointTurnstileClient : AccessPointBaseClient, IAccessPointTurnstileClient
{
    /// <summary>
    /// Passes the fixed schema name access_point_turnstile to the base, so this client uses that
    /// schema whatever signature it is given; the logger may be left null.
    /// </summary>
    public AccessPointTurnstileClient(IServiceContext context, EndpointSignature signature, ILogger<AccessPointTurnstileClient> logger = null)
        : base(context, signature, "access_point_turnstile", logger)
    {
        // StateReceived and StateChanged get null parameters, so no name filter is set here and
        // each one delivers whatever its typed stream carries.
        StateReceived = States.CreateTypedSubscription<AccessPointTurnstileState>(null);
        StateChanged = Events.CreateTypedSubscription<AccessPointTurnstileStateChangedEvent>(null);
        // From here on each subscription shares the AccessPointEvent type and is told apart only
        // by DeliveryInvocationFilter.ByName, so each string must match the name under which that
        // event is delivered; nothing here checks the strings against each other or against the
        // device.
        AccessGranted = Events.CreateTypedSubscription(new DeliveryHandlerParameters<AccessPointEvent> { InvokationFilter = DeliveryInvocationFilter.ByName("access_granted") });
        AccessDenied = Events.CreateTypedSubscription(new DeliveryHandlerParameters<AccessPointEvent> { InvokationFilter = DeliveryInvocationFilter.ByName("access_denied") });
        Opened = Events.CreateTypedSubscription(new DeliveryHandlerParameters<AccessPointEvent> { InvokationFilter = DeliveryInvocationFilter.ByName("opened") });
        Closed = Events.CreateTypedSubscription(new DeliveryHandlerParameters<AccessPointEvent> { InvokationFilter = DeliveryInvocationFilter.ByName("closed") });
        Busy = Events.CreateTypedSubscription(new DeliveryHandlerParameters<AccessPointEvent> { InvokationFilter = DeliveryInvocationFilter.ByName("busy") });
        CommandRejected = Events.CreateTypedSubscription(new DeliveryHandlerParameters<AccessPointEvent> { InvokationFilter = DeliveryInvocationFilter.ByName("command_rejected") });
        Broken = Events.CreateTypedSubscription(new DeliveryHandlerParameters<AccessPointEvent> { InvokationFilter = DeliveryInvocationFilter.ByName("broken") });
        BrokenClosed = Events.CreateTypedSubscription(new DeliveryHandlerParameters<AccessPointEvent> { InvokationFilter = DeliveryInvocationFilter.ByName("broken_closed") });
        LeftOpen = Events.CreateTypedSubscription(new DeliveryHandlerParameters<AccessPointEvent> { InvokationFilter = DeliveryInvocationFilter.ByName("left_open") });
        OpenClosed = Events.CreateTypedSubscription(new DeliveryHandlerParameters<AccessPointEvent> { InvokationFilter = DeliveryInvocationFilter.ByName("open_closed") });
        EmergencyOpened = Events.CreateTypedSubscription(new DeliveryHandlerParameters<AccessPointEvent> { InvokationFilter = DeliveryInvocationFilter.ByName("emergency_opened") });
        EmergencyRestored = Events.CreateTypedSubscription(new DeliveryHandlerParameters<AccessPointEvent> { InvokationFilter = DeliveryInvocationFilter.ByName("emergency_restored") });
        // absolute_block_on and the other block names also appear as command names below, but the
        // two lists are separate literals, so changing one does not change the other.
        AbsoluteBlockOn = Events.CreateTypedSubscription(new DeliveryHandlerParameters<AccessPointEvent> { InvokationFilter = DeliveryInvocationFilter.ByName("absolute_block_on") });
        AbsoluteBlockOff = Events.CreateTypedSubscription(new DeliveryHandlerParameters<AccessPointEvent> { InvokationFilter = DeliveryInvocationFilter.ByName("absolute_block_off") });
        RelativeBlockOn = Events.CreateTypedSubscription(new DeliveryHandlerParameters<AccessPointEvent> { InvokationFilter = DeliveryInvocationFilter.ByName("relative_block_on") });
        RelativeBlockOff = Events.CreateTypedSubscription(new DeliveryHandlerParameters<AccessPointEvent> { InvokationFilter = DeliveryInvocationFilter.ByName("relative_block_off") });
        Alarm = Events.CreateTypedSubscription(new DeliveryHandlerParameters<AccessPointEvent> { InvokationFilter = DeliveryInvocationFilter.ByName("alarm") });
        AlarmReset = Events.CreateTypedSubscription(new DeliveryHandlerParameters<AccessPointEvent> { InvokationFilter = DeliveryInvocationFilter.ByName("alarm_reset") });
        AlarmSoundOff = Events.CreateTypedSubscription(new DeliveryHandlerParameters<AccessPointEvent> { InvokationFilter = DeliveryInvocationFilter.ByName("alarm_sound_off") });
        PassageRequest = Events.CreateTypedSubscription(new DeliveryHandlerParameters<AccessPointEvent> { InvokationFilter = DeliveryInvocationFilter.ByName("passage_request") });
        PassageNotCommitted = Events.CreateTypedSubscription(new DeliveryHandlerParameters<AccessPointEvent> { InvokationFilter = DeliveryInvocationFilter.ByName("passage_not_committed") });
        PassageWaitingConfirmation = Events.CreateTypedSubscription(new DeliveryHandlerParameters<AccessPointEvent> { InvokationFilter = DeliveryInvocationFilter.ByName("passage_waiting_confirmation") });
        PassageConfirmed = Events.CreateTypedSubscription(new DeliveryHandlerParameters<AccessPointEvent> { InvokationFilter = DeliveryInvocationFilter.ByName("passage_confirmed") });
        PassageAuthorizeRequest = Events.CreateTypedSubscription(new DeliveryHandlerParameters<AccessPointEvent> { InvokationFilter = DeliveryInvocationFilter.ByName("passage_authorize_request") });
        IdentifierCollected = Events.CreateTypedSubscription(new DeliveryHandlerParameters<AccessPointEvent> { InvokationFilter = DeliveryInvocationFilter.ByName("identifier_collected") });
    }

    #region IAccessPointTurnstileClient Members

    /// <summary>
    /// An expression-bodied property, so ApiMetadata.FromType is called on every read rather than
    /// once at construction.
    /// </summary>
    public override IApiEndpointMetadata API => ApiMetadata.FromType<AccessPointTurnstileAPI>();

    #region States

    /// <summary>
    /// Get-only, so it can only be assigned in the constructor; the same holds for every
    /// subscription property below.
    /// </summary>
    public IDeliverySubscription<AccessPointTurnstileState> StateReceived { get; }

    #endregion

    #region Events

    /// <summary>
    /// Typed with its own event class, unlike the name-filtered AccessPointEvent subscriptions that
    /// follow.
    /// </summary>
    public IDeliverySubscription<AccessPointTurnstileStateChangedEvent> StateChanged { get; }

    public IDeliverySubscription<AccessPointEvent> AccessGranted { get; }

    public IDeliverySubscription<AccessPointEvent> AccessDenied { get; }

    public IDeliverySubscription<AccessPointEvent> Opened { get; }

    public IDeliverySubscription<AccessPointEvent> Closed { get; }

    public IDeliverySubscription<AccessPointEvent> Busy { get; }

    public IDeliverySubscription<AccessPointEvent> CommandRejected { get; }

    public IDeliverySubscription<AccessPointEvent> Broken { get; }

    public IDeliverySubscription<AccessPointEvent> BrokenClosed { get; }

    public IDeliverySubscription<AccessPointEvent> LeftOpen { get; }

    public IDeliverySubscription<AccessPointEvent> OpenClosed { get; }

    public IDeliverySubscription<AccessPointEvent> EmergencyOpened { get; }

    public IDeliverySubscription<AccessPointEvent> EmergencyRestored { get; }

    public IDeliverySubscription<AccessPointEvent> AbsoluteBlockOn { get; }

    public IDeliverySubscription<AccessPointEvent> AbsoluteBlockOff { get; }

    public IDeliverySubscription<AccessPointEvent> RelativeBlockOn { get; }

    public IDeliverySubscription<AccessPointEvent> RelativeBlockOff { get; }

    public IDeliverySubscription<AccessPointEvent> Alarm { get; }

    public IDeliverySubscription<AccessPointEvent> AlarmReset { get; }

    public IDeliverySubscription<AccessPointEvent> AlarmSoundOff { get; }

    public IDeliverySubscription<AccessPointEvent> PassageRequest { get; }

    public IDeliverySubscription<AccessPointEvent> PassageNotCommitted { get; }

    public IDeliverySubscription<AccessPointEvent> PassageWaitingConfirmation { get; }

    public IDeliverySubscription<AccessPointEvent> PassageConfirmed { get; }

    public IDeliverySubscription<AccessPointEvent> PassageAuthorizeRequest { get; }

    public IDeliverySubscription<AccessPointEvent> IdentifierCollected { get; }

    #endregion

    #region Commands

    /// <summary>
    /// Each command is a one-line call to Command with a fixed name and the optional request
    /// parameters; Direction0 and Direction1 change only the command string, and nothing else
    /// differs between the two variants.
    /// </summary>
    public Task<MqttResult> OpenDirection0(RequestParameters parameters = null) => Command("open_direction_0", parameters);

    public Task<MqttResult> OpenDirection1(RequestParameters parameters = null) => Command("open_direction_1", parameters);

    /// <summary>
    /// The timed variants differ from OpenDirection0 and OpenDirection1 only by command name; the
    /// method takes nothing beyond the request parameters.
    /// </summary>
    public Task<MqttResult> OpenTimedDirection0(RequestParameters parameters = null) => Command("open_timed_direction_0", parameters);

    public Task<MqttResult> OpenTimedDirection1(RequestParameters parameters = null) => Command("open_timed_direction_1", parameters);

    /// <summary>
    /// Close sends a single command with no direction, alongside the two per-direction close
    /// commands below.
    /// </summary>
    public Task<MqttResult> Close(RequestParameters parameters = null) => Command("close", parameters);

    public Task<MqttResult> CloseDirection0(RequestParameters parameters = null) => Command("close_direction_0", parameters);

    public Task<MqttResult> CloseDirection1(RequestParameters parameters = null) => Command("close_direction_1", parameters);

    /// <summary>
    /// Method names put On or Off first, while the command strings put it last: for example,
    /// OnRelativeBlock sends relative_block_on.
    /// </summary>
    public Task<MqttResult> OnRelativeBlock(RequestParameters parameters = null) => Command("relative_block_on", parameters);

    public Task<MqttResult> OffRelativeBlock(RequestParameters parameters = null) => Command("relative_block_off", parameters);

    public Task<MqttResult> OffAbsoluteBlock(RequestParameters parameters = null) => Command("absolute_block_off", parameters);

    public Task<MqttResult> OnAbsoluteBlock(RequestParameters parameters = null) => Command("absolute_block_on", parameters);

    /// <summary>
    /// EmergencyOn and EmergencyOff send emergency_on and emergency_off, which are different
    /// strings from the emergency_opened and emergency_restored event names subscribed above.
    /// </summary>
    public Task<MqttResult> EmergencyOn(RequestParameters parameters = null) => Command("emergency_on", parameters);

    public Task<MqttResult> EmergencyOff(RequestParameters parameters = null) => Command("emergency_off", parameters);

    #endregion
    #endregion
}
