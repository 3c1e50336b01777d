/*
 * Wraps one access-point door endpoint so callers can watch its state and events and send it
 * commands. The constructor passes the endpoint signature and the fixed type name
 * "access_point_door" to the base client. It then builds every subscription once, from the
 * inherited States and Events sources. Most events share the AccessPointEvent payload and are told
 * apart only by the name filter given to each subscription. Commands are thin wrappers that hand a
 * fixed command name and optional parameters to the inherited Command and return its MqttResult
 * task.
 */
using Brivimex.API;
using Brivimex.API.Metadata;
using Brivimex.AccessPoint.States;
using Brivimex.AccessPoint.Events;
using Brivimex.Service;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Brivimex.Bus.Mqtt;

namespace Brivimex.AccessPoint
{
	/// <summary>
	/// Internal implementation of IAccessPointDoorClient. Callers reach it through that interface,
	/// so each public member here is part of the interface surface.
	/// </summary>
	internal class AccessPointDoorClient : AccessPointBaseClient, IAccessPointDoorClient
	{
		/// <summary>
		/// The logger is optional and defaults to null. The string "access_point_door" is fixed
		/// here, so every instance of this class is tied to that endpoint type no matter what
		/// signature is passed.
		/// </summary>
		public AccessPointDoorClient(IServiceContext context, EndpointSignature signature, ILogger<AccessPointDoorClient> logger = null) : base(context, signature, "access_point_door", logger)
		{
			// This is the only subscription built from States rather than Events. It is typed to
			// AccessPointDoorState and has no name filter.
			StateReceived = States.CreateTypedSubscription<AccessPointDoorState>();
			// This subscription is built on Events without a name filter and is typed to
			// AccessPointDoorStateChangedEvent. The typed variant is what sets it apart from the
			// named AccessPointEvent subscriptions below.
			StateChanged = Events.CreateTypedSubscription<AccessPointDoorStateChangedEvent>();
			// Each named subscription below repeats one pattern: the AccessPointEvent type plus a
			// ByName filter. The filter string is the only thing that decides which events reach
			// the property, so a misspelled or renamed string quietly changes what subscribers
			// receive.
			AccessGranted = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("access_granted")
			});
			AccessDenied = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("access_denied")
			});
			Opened = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("opened")
			});
			Busy = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("busy")
			});
			CommandRejected = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("command_rejected")
			});
			Closed = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("closed")
			});
			// Broken and BrokenClosed use different filter strings, "broken" and "broken_closed".
			// An event is matched by its whole name, so the two are separate subscriptions.
			Broken = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("broken")
			});
			BrokenClosed = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("broken_closed")
			});
			LeftOpen = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("left_open")
			});
			OpenClosed = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("open_closed")
			});
			EmergencyOpened = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("emergency_opened")
			});
			EmergencyRestored = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("emergency_restored")
			});
			AbsoluteBlockOn = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("absolute_block_on")
			});
			AbsoluteBlockOff = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("absolute_block_off")
			});
			RelativeBlockOn = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("relative_block_on")
			});
			RelativeBlockOff = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("relative_block_off")
			});
			// The guard subscriptions exist on this door client only. The gateway client defines
			// no guard events or guard commands.
			GuardArmed = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("guard_armed")
			});
			GuardArmFailed = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("guard_arm_failed")
			});
			GuardDisarmed = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("guard_disarmed")
			});
			Alarm = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("alarm")
			});
			AlarmReset = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("alarm_reset")
			});
			AlarmSoundOff = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("alarm_sound_off")
			});
			// The passage subscriptions run through "passage_authorize_request" and close the
			// list. There is no order dependency among them, because each one is an independent
			// filtered subscription on the same Events source.
			PassageRequest = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("passage_request")
			});
			PassageNotCommitted = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("passage_not_committed")
			});
			PassageWaitingConfirmation = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("passage_waiting_confirmation")
			});
			PassageConfirmed = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("passage_confirmed")
			});
			PassageAuthorizeRequest = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("passage_authorize_request")
			});
		}

        /// <summary>
        /// This is expression-bodied, so ApiMetadata.FromType&lt;AccessPointDoorAPI&gt;() is called
        /// again on every read instead of being stored in a field.
        /// </summary>
        public override IApiEndpointMetadata API => ApiMetadata.FromType<AccessPointDoorAPI>();

        /// <summary>
        /// All subscription properties are get-only auto-properties. They can be assigned only in
        /// the constructor, so the same subscription objects serve the whole lifetime of the
        /// client.
        /// </summary>
        public IDeliverySubscription<AccessPointDoorState> StateReceived { get; }
        public IDeliverySubscription<AccessPointDoorStateChangedEvent> StateChanged { get; }
        /// <summary>
        /// The named event properties are declared in a slightly different order from their
        /// assignments in the constructor. Only the filter string ties each property to its event.
        /// </summary>
        public IDeliverySubscription<AccessPointEvent> AccessGranted
        {
            get;
        }
        public IDeliverySubscription<AccessPointEvent> AccessDenied
        {
            get;
        }
        public IDeliverySubscription<AccessPointEvent> Opened
        {
            get;
        }
        public IDeliverySubscription<AccessPointEvent> Closed
        {
            get;
        }
        public IDeliverySubscription<AccessPointEvent> Busy
        {
            get;
        }
        public IDeliverySubscription<AccessPointEvent> CommandRejected
        {
            get;
        }
        public IDeliverySubscription<AccessPointEvent> Broken
        {
            get;
        }
        public IDeliverySubscription<AccessPointEvent> BrokenClosed
        {
            get;
        }
        public IDeliverySubscription<AccessPointEvent> LeftOpen
        {
            get;
        }
        public IDeliverySubscription<AccessPointEvent> OpenClosed
        {
            get;
        }
        public IDeliverySubscription<AccessPointEvent> EmergencyOpened
        {
            get;
        }
        public IDeliverySubscription<AccessPointEvent> EmergencyRestored
        {
            get;
        }
        public IDeliverySubscription<AccessPointEvent> AbsoluteBlockOn
        {
            get;
        }
        public IDeliverySubscription<AccessPointEvent> AbsoluteBlockOff
        {
            get;
        }
        public IDeliverySubscription<AccessPointEvent> RelativeBlockOn
        {
            get;
        }
        public IDeliverySubscription<AccessPointEvent> RelativeBlockOff
        {
            get;
        }
        public IDeliverySubscription<AccessPointEvent> GuardArmed
        {
            get;
        }
        public IDeliverySubscription<AccessPointEvent> GuardArmFailed
        {
            get;
        }
        public IDeliverySubscription<AccessPointEvent> GuardDisarmed
        {
            get;
        }
        public IDeliverySubscription<AccessPointEvent> Alarm
        {
            get;
        }
        public IDeliverySubscription<AccessPointEvent> AlarmReset
        {
            get;
        }
        public IDeliverySubscription<AccessPointEvent> AlarmSoundOff
        {
            get;
        }
        public IDeliverySubscription<AccessPointEvent> PassageRequest
        {
            get;
        }
        public IDeliverySubscription<AccessPointEvent> PassageNotCommitted
        {
            get;
        }
        public IDeliverySubscription<AccessPointEvent> PassageWaitingConfirmation
        {
            get;
        }
        public IDeliverySubscription<AccessPointEvent> PassageConfirmed
        {
            get;
        }
        public IDeliverySubscription<AccessPointEvent> PassageAuthorizeRequest
        {
            get;
        }

        /// <summary>
        /// Every command method takes optional RequestParameters, which default to null, and
        /// forwards them unchanged together with a fixed command name to the inherited Command.
        /// </summary>
        public Task<MqttResult> Open(RequestParameters parameters = null) => Command("open", parameters);
        /// <summary>
        /// The wire name is "open_timed". On the door client this has no direction variant, unlike
        /// the gateway client.
        /// </summary>
        public Task<MqttResult> OpenTimed(RequestParameters parameters = null) => Command("open_timed", parameters);
        public Task<MqttResult> Close(RequestParameters parameters = null) => Command("close", parameters);
        /// <summary>
        /// Method names put On/Off first, but the command strings put it last
        /// ("relative_block_on"). These strings are the same as the names of the matching block
        /// events subscribed above.
        /// </summary>
        public Task<MqttResult> OnRelativeBlock(RequestParameters parameters = null) => Command("relative_block_on", parameters);
        public Task<MqttResult> OffRelativeBlock(RequestParameters parameters = null) => Command("relative_block_off", parameters);
        public Task<MqttResult> OffAbsoluteBlock(RequestParameters parameters = null) => Command("absolute_block_off", parameters);
        public Task<MqttResult> OnAbsoluteBlock(RequestParameters parameters = null) => Command("absolute_block_on", parameters);
        /// <summary>
        /// GuardArm and GuardDisarm send "guard_arm" and "guard_disarm". These differ from the
        /// event names "guard_armed" and "guard_disarmed", so a command string cannot be reused as
        /// an event filter.
        /// </summary>
        public Task<MqttResult> GuardArm(RequestParameters parameters = null) => Command("guard_arm", parameters);
        public Task<MqttResult> GuardDisarm(RequestParameters parameters = null) => Command("guard_disarm", parameters);
        /// <summary>
        /// EmergencyOn and EmergencyOff send "emergency_on" and "emergency_off". The related events
        /// are named "emergency_opened" and "emergency_restored", not the command strings.
        /// </summary>
        public Task<MqttResult> EmergencyOn(RequestParameters parameters = null) => Command("emergency_on", parameters);
        public Task<MqttResult> EmergencyOff(RequestParameters parameters = null) => Command("emergency_off", parameters);
    }
}
