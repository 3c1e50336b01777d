/*
 * Wraps one access-point gateway endpoint with the same pattern as the door client, but registered
 * under the type name "access_point_gateway". It exposes one state subscription, one typed
 * state-changed subscription and many name-filtered AccessPointEvent subscriptions, all created
 * once in the constructor. Commands pass a fixed name and optional parameters to the inherited
 * Command. Compared with the door client, it adds direction-specific open and close commands and
 * events for restoring, free passage and subject presence, and it has no guard, left-open or
 * open-closed members.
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
	/// Internal implementation of IAccessPointGatewayClient. Consumers should depend on that
	/// interface rather than on this class.
	/// </summary>
	internal class AccessPointGatewayClient : AccessPointBaseClient, IAccessPointGatewayClient
	{
		/// <summary>
		/// The type name "access_point_gateway" is fixed here. Passing a door endpoint's signature
		/// would still build a gateway client, because nothing in this constructor checks the
		/// signature against the type.
		/// </summary>
		public AccessPointGatewayClient(IServiceContext context, EndpointSignature signature, ILogger<AccessPointGatewayClient> logger = null) : base(context, signature, "access_point_gateway", logger)
		{
			// This is the only subscription built from States. It is typed to
			// AccessPointGatewayState and has no filter.
			StateReceived = States.CreateTypedSubscription<AccessPointGatewayState>();
			// This subscription has no name filter and uses the gateway-specific state-changed
			// event type, unlike the shared AccessPointEvent type used by the named subscriptions.
			StateChanged = Events.CreateTypedSubscription<AccessPointGatewayStateChangedEvent>();
			// Each subscription from here on is an AccessPointEvent subscription restricted by
			// ByName to one exact event name. Changing a string changes which events reach the
			// property without any compile-time error.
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
			Closed = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("closed")
			});
			Busy = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("busy")
			});
			CommandRejected = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("command_rejected")
			});
			Broken = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("broken")
			});
			// "restored" exists only on the gateway client. It is separate from
			// "emergency_restored", and matching is on the whole name.
			Restored = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("restored")
			});
			BrokenClosed = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("broken_closed")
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
			// Free-passage events come as an on/off pair. Their names follow the same suffix style
			// as the block events.
			PassageFreeOn = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("passage_free_on")
			});
			PassageFreeOff = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("passage_free_off")
			});
			// "subject_inside" and "subject_blocked" are subscriptions that only the gateway
			// client has.
			SubjectInside = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("subject_inside")
			});
			SubjectBlocked = Events.CreateTypedSubscription<AccessPointEvent>(new DeliveryHandlerParameters<AccessPointEvent>()
			{
				InvokationFilter = DeliveryInvocationFilter.ByName("subject_blocked")
			});
		}

		/// <summary>
		/// Re-evaluated on each read and built from the AccessPointGatewayAPI type rather than the
		/// door API type.
		/// </summary>
		public override IApiEndpointMetadata API => ApiMetadata.FromType<AccessPointGatewayAPI>();

		/// <summary>
		/// Get-only auto-properties are assignable only in the constructor, so each subscription
		/// instance is fixed for the client's lifetime.
		/// </summary>
		public IDeliverySubscription<AccessPointGatewayState> StateReceived { get; }
		public IDeliverySubscription<AccessPointGatewayStateChangedEvent> StateChanged { get; }
		/// <summary>
		/// The named event properties follow the constructor's assignment order. Each one's event
		/// is set solely by its filter string.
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
		public IDeliverySubscription<AccessPointEvent> Restored
		{
			get;
		}
		public IDeliverySubscription<AccessPointEvent> BrokenClosed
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
		public IDeliverySubscription<AccessPointEvent> PassageFreeOn
		{
			get;
		}
		public IDeliverySubscription<AccessPointEvent> PassageFreeOff
		{
			get;
		}
		public IDeliverySubscription<AccessPointEvent> SubjectInside
		{
			get;
		}
		public IDeliverySubscription<AccessPointEvent> SubjectBlocked
		{
			get;
		}


		/// <summary>
		/// Every command takes optional RequestParameters, which default to null, and forwards them
		/// with a fixed command name to the inherited Command, returning its task unchanged.
		/// </summary>
		public Task<MqttResult> Open(RequestParameters parameters = null) => Command("open", parameters);
		/// <summary>
		/// Direction variants encode the direction as a 0 or 1 suffix in the command string,
		/// alongside the direction-less "open".
		/// </summary>
		public Task<MqttResult> OpenDirection0(RequestParameters parameters = null) => Command("open_direction_0", parameters);
		public Task<MqttResult> OpenDirection1(RequestParameters parameters = null) => Command("open_direction_1", parameters);
		/// <summary>
		/// The gateway has only direction-specific timed opens. There is no plain "open_timed"
		/// command here.
		/// </summary>
		public Task<MqttResult> OpenTimedDirection0(RequestParameters parameters = null) => Command("open_timed_direction_0", parameters);
		public Task<MqttResult> OpenTimedDirection1(RequestParameters parameters = null) => Command("open_timed_direction_1", parameters);
		/// <summary>
		/// "close" is the direction-less form. CloseDirection0 and CloseDirection1 send
		/// "close_direction_0" and "close_direction_1".
		/// </summary>
		public Task<MqttResult> Close(RequestParameters parameters = null) => Command("close", parameters);
		public Task<MqttResult> CloseDirection0(RequestParameters parameters = null) => Command("close_direction_0", parameters);
		public Task<MqttResult> CloseDirection1(RequestParameters parameters = null) => Command("close_direction_1", parameters);
		/// <summary>
		/// The block commands use the same strings as the block events subscribed above, with
		/// On/Off placed at the end of the wire name.
		/// </summary>
		public Task<MqttResult> OnRelativeBlock(RequestParameters parameters = null) => Command("relative_block_on", parameters);
		public Task<MqttResult> OffRelativeBlock(RequestParameters parameters = null) => Command("relative_block_off", parameters);
		public Task<MqttResult> OffAbsoluteBlock(RequestParameters parameters = null) => Command("absolute_block_off", parameters);
		public Task<MqttResult> OnAbsoluteBlock(RequestParameters parameters = null) => Command("absolute_block_on", parameters);
		/// <summary>
		/// Emergency commands send "emergency_on" and "emergency_off". The related events are
		/// filtered as "emergency_opened" and "emergency_restored".
		/// </summary>
		public Task<MqttResult> EmergencyOn(RequestParameters parameters = null) => Command("emergency_on", parameters);
		public Task<MqttResult> EmergencyOff(RequestParameters parameters = null) => Command("emergency_off", parameters);
	}
}
