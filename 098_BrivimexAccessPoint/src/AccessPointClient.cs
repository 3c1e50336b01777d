/*
 * Full access-point client. On construction it subscribes to the endpoint's state messages and
 * state-change events, then adds one AccessPointEvent subscription per event name, each differing
 * only in its name filter. The command methods are one-liners that send a fixed command name with
 * optional request parameters and return the untyped MqttResult. The four base subscriptions and
 * the Get, Modify and Reinitialize commands come from the base client, which this class gives the
 * "access_point" schema.
 */
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Brivimex.AccessPoint.States;
using Brivimex.API;
using Brivimex.API.Events;
using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;

namespace Brivimex.AccessPoint
{
    internal class AccessPointClient : AccessPointBaseClient, IAccessPointClient
    {
        /// <summary>
        /// Passes the fixed "access_point" schema to the base. The logger defaults to null, and the
        /// factory may also pass null when no logger is registered.
        /// </summary>
        public AccessPointClient(IServiceContext context, EndpointSignature signature, ILogger<AccessPointClient> logger = null) : base(context, signature, "access_point", logger)
        {
            // StateReceived is the only subscription drawn from States rather than Events, so it
            // carries AccessPointBaseState payloads directly. StateChanged wraps the same state
            // type in StateChangedEvent.
            StateReceived = States.CreateTypedSubscription<AccessPointBaseState>();
            StateChanged = Events.CreateTypedSubscription<StateChangedEvent<AccessPointBaseState>>();
            // From here on, every subscription uses the AccessPointEvent payload type and is set
            // apart from the others only by the name passed to DeliveryInvocationFilter.ByName.
            // Adding a new event means adding both a subscription here and a matching get-only
            // property below.
            AccessGranted = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("access_granted")
            });
            AccessDenied = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("access_denied")
            });
            // "opened" and "closed" are event names, while the Open and Close commands send "open"
            // and "close", so the strings differ.
            Opened = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("opened")
            });
            Closed = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("closed")
            });
            // "busy" and "command_rejected" are separate event names, and no command method in
            // this class sends either of them.
            Busy = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("busy")
            });
            CommandRejected = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("command_rejected")
            });
            // Broken, Restored, BrokenClosed, LeftOpen and OpenClosed each get their own filter
            // name. None of these five names is sent by a command method here.
            Broken = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("broken")
            });
            Restored = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("restored")
            });
            BrokenClosed = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("broken_closed")
            });
            LeftOpen = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("left_open")
            });
            OpenClosed = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("open_closed")
            });
            // The event names are "emergency_opened" and "emergency_restored", while EmergencyOn
            // and EmergencyOff send "emergency_on" and "emergency_off", so these filters share no
            // string with the commands.
            EmergencyOpened = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("emergency_opened")
            });
            EmergencyRestored = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("emergency_restored")
            });
            // The four block event names are the same strings the block command methods send. For
            // example, OnAbsoluteBlock sends "absolute_block_on", and this filter is built from
            // "absolute_block_on".
            AbsoluteBlockOn = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("absolute_block_on")
            });
            AbsoluteBlockOff = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("absolute_block_off")
            });
            RelativeBlockOn = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("relative_block_on")
            });
            RelativeBlockOff = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("relative_block_off")
            });
            // Guard event names use forms like "guard_armed" and "guard_disarmed". The GuardArm
            // and GuardDisarm commands send "guard_arm" and "guard_disarm", so these filters do
            // not share strings with the commands.
            GuardArmed = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("guard_armed")
            });
            GuardArmFailed = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("guard_arm_failed")
            });
            GuardDisarmed = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("guard_disarmed")
            });
            // There are three alarm names. "alarm_reset" and "alarm_sound_off" have no command
            // method in this class that sends them.
            Alarm = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("alarm")
            });
            AlarmReset = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("alarm_reset")
            });
            AlarmSoundOff = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("alarm_sound_off")
            });
            // The passage subscriptions cover seven names that start with "passage_". This class
            // has no command method that sends any of them.
            PassageRequest = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("passage_request")
            });
            PassageNotCommitted = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("passage_not_committed")
            });
            PassageWaitingConfirmation = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("passage_waiting_confirmation")
            });
            PassageConfirmed = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("passage_confirmed")
            });
            PassageAuthorizeRequest = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("passage_authorize_request")
            });
            PassageFreeOn = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("passage_free_on")
            });
            PassageFreeOff = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("passage_free_off")
            });
            // The last three subscriptions, for identifier and subject names, close the list. The
            // property block below follows the same order one-to-one.
            IdentifierCollected = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("identifier_collected")
            });
            SubjectInside = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("subject_inside")
            });
            SubjectBlocked = Events.CreateTypedSubscription<AccessPointEvent>(new()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("subject_blocked")
            });
        }

        /// <summary>
        /// Expression-bodied, so ApiMetadata.FromType&lt;AccessPointAPI&gt;() runs on every read of
        /// this override rather than once at construction.
        /// </summary>
        public override IApiEndpointMetadata API => ApiMetadata.FromType<AccessPointAPI>();

        /// <summary>
        /// Get-only and assigned once in the constructor, like every subscription property below,
        /// so none can be replaced after construction.
        /// </summary>
        public IDeliverySubscription<AccessPointBaseState> StateReceived { get; }

        /// <summary>
        /// Typed on StateChangedEvent&lt;AccessPointBaseState&gt;, so handlers receive the change
        /// event wrapping the state rather than the bare state that StateReceived delivers.
        /// </summary>
        public IDeliverySubscription<StateChangedEvent<AccessPointBaseState>> StateChanged { get; }

        public IDeliverySubscription<AccessPointEvent> AccessGranted { get; }

        public IDeliverySubscription<AccessPointEvent> AccessDenied { get; }

        public IDeliverySubscription<AccessPointEvent> Opened { get; }

        public IDeliverySubscription<AccessPointEvent> Closed { get; }

        public IDeliverySubscription<AccessPointEvent> Busy { get; }

        public IDeliverySubscription<AccessPointEvent> CommandRejected { get; }

        public IDeliverySubscription<AccessPointEvent> Broken { get; }

        public IDeliverySubscription<AccessPointEvent> Restored { get; }

        public IDeliverySubscription<AccessPointEvent> BrokenClosed { get; }

        public IDeliverySubscription<AccessPointEvent> LeftOpen { get; }

        public IDeliverySubscription<AccessPointEvent> OpenClosed { get; }

        public IDeliverySubscription<AccessPointEvent> EmergencyOpened { get; }

        public IDeliverySubscription<AccessPointEvent> EmergencyRestored { get; }

        public IDeliverySubscription<AccessPointEvent> AbsoluteBlockOn { get; }

        public IDeliverySubscription<AccessPointEvent> AbsoluteBlockOff { get; }

        public IDeliverySubscription<AccessPointEvent> RelativeBlockOn { get; }

        public IDeliverySubscription<AccessPointEvent> RelativeBlockOff { get; }

        public IDeliverySubscription<AccessPointEvent> GuardArmed { get; }

        public IDeliverySubscription<AccessPointEvent> GuardArmFailed { get; }

        public IDeliverySubscription<AccessPointEvent> GuardDisarmed { get; }

        public IDeliverySubscription<AccessPointEvent> Alarm { get; }

        public IDeliverySubscription<AccessPointEvent> AlarmReset { get; }

        public IDeliverySubscription<AccessPointEvent> AlarmSoundOff { get; }

        public IDeliverySubscription<AccessPointEvent> PassageRequest { get; }

        public IDeliverySubscription<AccessPointEvent> PassageNotCommitted { get; }

        public IDeliverySubscription<AccessPointEvent> PassageWaitingConfirmation { get; }

        public IDeliverySubscription<AccessPointEvent> PassageConfirmed { get; }

        public IDeliverySubscription<AccessPointEvent> PassageAuthorizeRequest { get; }

        public IDeliverySubscription<AccessPointEvent> PassageFreeOn { get; }

        public IDeliverySubscription<AccessPointEvent> PassageFreeOff { get; }

        public IDeliverySubscription<AccessPointEvent> IdentifierCollected { get; }

        public IDeliverySubscription<AccessPointEvent> SubjectInside { get; }

        public IDeliverySubscription<AccessPointEvent> SubjectBlocked { get; }

        /// <summary>
        /// Every command method below has this shape: a fixed command name plus optional
        /// RequestParameters, no arguments object, and the untyped MqttResult as the reply.
        /// </summary>
        public Task<MqttResult> Open(RequestParameters? parameters = null)
        {
            return Command("open", parameters);
        }

        /// <summary>
        /// The direction variants append "_direction_0" or "_direction_1" to the base name. Open,
        /// close and open_timed each have both, giving three names per group.
        /// </summary>
        public Task<MqttResult> OpenDirection0(RequestParameters? parameters = null)
        {
            return Command("open_direction_0", parameters);
        }

        public Task<MqttResult> OpenDirection1(RequestParameters? parameters = null)
        {
            return Command("open_direction_1", parameters);
        }

        /// <summary>
        /// Takes no duration or other argument, so only the name "open_timed" and the request
        /// parameters are handed to Command.
        /// </summary>
        public Task<MqttResult> OpenTimed(RequestParameters? parameters = null)
        {
            return Command("open_timed", parameters);
        }

        public Task<MqttResult> OpenTimedDirection0(RequestParameters? parameters = null)
        {
            return Command("open_timed_direction_0", parameters);
        }

        public Task<MqttResult> OpenTimedDirection1(RequestParameters? parameters = null)
        {
            return Command("open_timed_direction_1", parameters);
        }

        /// <summary>
        /// Close has the same three-name shape as Open, but there is no timed variant for closing.
        /// </summary>
        public Task<MqttResult> Close(RequestParameters? parameters = null)
        {
            return Command("close", parameters);
        }

        public Task<MqttResult> CloseDirection0(RequestParameters? parameters = null)
        {
            return Command("close_direction_0", parameters);
        }

        public Task<MqttResult> CloseDirection1(RequestParameters? parameters = null)
        {
            return Command("close_direction_1", parameters);
        }

        /// <summary>
        /// Method names put On or Off first, while the command strings put it last. For example,
        /// OnRelativeBlock sends "relative_block_on".
        /// </summary>
        public Task<MqttResult> OnRelativeBlock(RequestParameters? parameters = null)
        {
            return Command("relative_block_on", parameters);
        }

        public Task<MqttResult> OffRelativeBlock(RequestParameters? parameters = null)
        {
            return Command("relative_block_off", parameters);
        }

        /// <summary>
        /// Declared before OnAbsoluteBlock, the reverse of the relative pair. Declaration order has
        /// no effect on behavior.
        /// </summary>
        public Task<MqttResult> OffAbsoluteBlock(RequestParameters? parameters = null)
        {
            return Command("absolute_block_off", parameters);
        }

        public Task<MqttResult> OnAbsoluteBlock(RequestParameters? parameters = null)
        {
            return Command("absolute_block_on", parameters);
        }

        public Task<MqttResult> GuardArm(RequestParameters? parameters = null)
        {
            return Command("guard_arm", parameters);
        }

        public Task<MqttResult> GuardDisarm(RequestParameters? parameters = null)
        {
            return Command("guard_disarm", parameters);
        }

        /// <summary>
        /// EmergencyOn and EmergencyOff send "emergency_on" and "emergency_off", which are not
        /// names that any subscription in this class filters on.
        /// </summary>
        public Task<MqttResult> EmergencyOn(RequestParameters? parameters = null)
        {
            return Command("emergency_on", parameters);
        }

        public Task<MqttResult> EmergencyOff(RequestParameters? parameters = null)
        {
            return Command("emergency_off", parameters);
        }
    }
}
