/*
 * Publishes an endpoint's own messages through the MQTT client. Events go out as plain messages;
 * beacon, state, information, configuration and statistics go out as retained messages at
 * addresses derived from the signature. Every publish passes an overridable intercept that can
 * drop it, then a priority step that fills a missing priority from the operation name. Flags
 * record which retained kinds were emitted, so that when the lifetime enters finalizing only those
 * are cleared and the beacon is withdrawn. Once initialized, the beacon is raised if beacon
 * control is on.
 */
using Brivimex.Bus.Mqtt;
using Brivimex.License;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivimex.Service
{
    public class LocalEndpoint : Endpoint, ILocalEndpoint
    {
        /// <summary>
        /// Each flag is set after a successful retained publish and reset by the matching Clear, so
        /// finalizing clears only topics this endpoint actually wrote.
        /// </summary>
        private bool _configurationEmitted;
        private bool _informationEmitted;

        private bool _stateEmitted;
        private bool _statisticsEmitted;

        public LocalEndpoint(IServiceContext context, EndpointSignature signature, string schema, ILogger logger = default) : base(context, signature, schema, logger)
        {
            Commands = CreateSubscription(CommandsAddress);

            // Keys are address operation names. A message sent to an operation missing from this
            // table gets no priority from it. The map is exposed as a mutable dictionary, so
            // callers can change these defaults.
            OperationPriorities = new ConcurrentDictionary<string, MqttMessagePriorityType>()
            {
                ["command"] = MqttMessagePriorityType.High,
                ["event"] = MqttMessagePriorityType.Medium,
                ["verbalized_event"] = MqttMessagePriorityType.Normal,
                ["state"] = MqttMessagePriorityType.AboveNormal,
                ["stat"] = MqttMessagePriorityType.BelowNormal,
                ["log"] = MqttMessagePriorityType.Low,
                ["beacon"] = MqttMessagePriorityType.BelowNormal,
                ["info"] = MqttMessagePriorityType.BelowNormal,
                ["args"] = MqttMessagePriorityType.BelowNormal,
                ["config"] = MqttMessagePriorityType.BelowNormal
            };

            // The += keeps any handlers already attached to the same lifetime alongside these.
            Lifetime.OnInitialized += OnIntializedInternal;
            Lifetime.OnFinalizing += OnFinalizingInternal;
        }

        private async Task OnIntializedInternal()
        {
            if (BeaconControl)
                await BeaconOn();
        }

        private async Task OnFinalizingInternal()
        {
            // A communication failure skips the remaining clears and is swallowed, so finalizing
            // still reaches its latch.
            try
            {
                // The beacon is withdrawn first, then the configuration, information, state and
                // statistics retained messages, each only if it was emitted.
                if (BeaconControl)
                    await BeaconOff();

                if (_configurationEmitted)
                    await ConfigurationClear();

                if (_informationEmitted)
                    await InformationClear();

                if (_stateEmitted)
                    await StateClear();

                if (_statisticsEmitted)
                    await StatisticsClear();
            }
            catch(MQTTnet.Exceptions.MqttCommunicationException)
            {
                //Suppress the error on termination token when the client is already disposed
            }
        }

        /// <summary>
        /// Local endpoints will have `command` delivery subscriptions by default already built and their own mechanism to raise/unraise `beacon` messages.
        /// </summary>
        public IDeliverySubscription Commands { get; }

        public bool BeaconControl { get; set; }
        /// <summary>
        /// This defaults to false, so raw state_changed events are dropped unless a caller enables
        /// them.
        /// </summary>
        public bool StateChangedEventAllow { get; set; }

        /// <summary>
        /// Publishes a retained message with a null payload at the beacon address; its presence is
        /// the signal, and BeaconOff removes it.
        /// </summary>
        public Task BeaconOn()
            => Publish(BuildMessage<object>(null), Signature.ToEndpointAddress("beacon"), true, default);

        /// <summary>
        /// Clears the retained beacon directly through the client, bypassing the intercept and the
        /// priority step.
        /// </summary>
        public  Task BeaconOff()
            => Context.Client.RetainedClear(Signature.ToEndpointAddress("beacon"));

        //
        // Helper methods
        //

        /// <summary>
        /// Builds a named message with an optional payload.
        /// </summary>
        public MqttMessage BuildMessage<T>(T payload, string name = default)
            => Context.
                Client.
                MessageBuilder.
                Build(name).
                    WithSchema(Schema).
                    WithPayload(payload);

        /// <summary>
        /// By convention, messages produced by the service automatically default to priority depending on the endpoint message operation.
        /// </summary>
        public IDictionary<string, MqttMessagePriorityType> OperationPriorities { get; }

        //
        // Publishing
        //

        private Task Publish(MqttMessage message, EndpointAddress address, bool retained, PublishParameters parameters)
        {
            // A false from the intercept drops the message silently and still reports completion.
            if (PublishIntercept(message, address, parameters).IsFalse())
                return Task.CompletedTask;

            PriorityAssign(message, address, parameters);

            return Context.Client.Publish(message, address, retained, parameters);
        }

        /// <summary>
        /// Subclasses can override this to veto further messages; the base rule suppresses only
        /// state_changed events on the event operation.
        /// </summary>
        protected virtual bool PublishIntercept(MqttMessage message, EndpointAddress address, PublishParameters parameters)
        {
            // Permit suppressing raw `state_changed` events
            if (address.Operation == "event" && message.Header.Name == "state_changed")
                return StateChangedEventAllow;

            return true;
        }

        protected virtual void PriorityAssign(MqttMessage message, EndpointAddress address, PublishParameters parameters)
        {
            // An explicit priority on the header or in the parameters wins. For example, an event
            // carrying neither gets Medium and a state gets AboveNormal.
            if (message.Header.Priority.IsNotNull() || parameters?.Priority != null)
                return;

            if (OperationPriorities.TryGetValue(address.Operation, out var found))
                message.Header.Priority = found;
        }

        /// <summary>
        /// Events are not retained and set no flag, so nothing is cleared for them when finalizing.
        /// </summary>
        public Task EventEmit(MqttMessage message, PublishParameters parameters = default)
            => Publish(message, EventsAddress, false, parameters);

        public Task EventEmit<T>(T payload, PublishParameters parameters = default)
            => EventEmit(BuildMessage(payload), parameters);

        public Task EventEmit(string name, PublishParameters parameters = default)
            => EventEmit(BuildMessage<object>(null, name), parameters);

        public Task EventEmit<T>((string Name, T Payload) namedPayload, PublishParameters parameters = default)
            => EventEmit(BuildMessage(namedPayload.Payload, namedPayload.Name), parameters);

        public async Task StateEmit(MqttMessage message, PublishParameters parameters = default)
        {
            await Publish(message, StatesAddress, retained: true, parameters);
            // The flag is set only after the publish completes, so a publish that throws leaves
            // nothing marked for clearing.
            _stateEmitted = true;
        }

        public Task StateEmit<T>(T payload, PublishParameters parameters = default)
            => StateEmit(BuildMessage(payload), parameters);

        public Task StateEmit(string name, PublishParameters parameters = default)
            => StateEmit(BuildMessage<object>(null, name), parameters);

        public Task StateEmit<T>((string Name, T Payload) namedPayload, PublishParameters parameters = default)
            => StateEmit(BuildMessage(namedPayload.Payload, namedPayload.Name), parameters);

        public async Task StateClear()
        {
            await Context.Client.RetainedClear(StatesAddress);
            // If the clear throws, the flag stays set and a later finalizing tries again.
            _stateEmitted = false;
        }

        public async Task InformationEmit(MqttMessage message, PublishParameters parameters = default)
        {
            await Publish(message, InformationAddress, retained: true, parameters);
            _informationEmitted = true;
        }

        public Task InformationEmit<T>(T payload, PublishParameters parameters = default)
            => InformationEmit(BuildMessage(payload), parameters);

        public Task InformationEmit(string name, PublishParameters parameters = default)
            => InformationEmit(BuildMessage<object>(null, name), parameters);

        public Task InformationEmit<T>((string Name, T Payload) namedPayload, PublishParameters parameters = default)
            => InformationEmit(BuildMessage(namedPayload.Payload, namedPayload.Name), parameters);

        public async Task InformationClear()
        {
            await Context.Client.RetainedClear(InformationAddress);
            _informationEmitted = false;
        }

        public async Task ConfigurationEmit(MqttMessage message, PublishParameters parameters = default)
        {
            // Configuration and statistics addresses are built here from the signature with fixed
            // operation names, while events, states and information use addresses supplied by the
            // base class.
            await Publish(message, Signature.ToEndpointAddress("config"), retained: true, parameters);
            _configurationEmitted = true;
        }

        public async Task ConfigurationEmit<T>(T payload, PublishParameters parameters = default)
        {
            await ConfigurationEmit(BuildMessage(payload), parameters);
        }

        public Task ConfigurationEmit(string name, PublishParameters parameters = default)
            => ConfigurationEmit(BuildMessage<object>(null, name), parameters);

        public Task ConfigurationEmit<T>((string Name, T Payload) namedPayload, PublishParameters parameters = default)
            => ConfigurationEmit(BuildMessage(namedPayload.Payload, namedPayload.Name), parameters);

        public async Task ConfigurationClear()
        {
            await Context.Client.RetainedClear(Signature.ToEndpointAddress("config"));
            _configurationEmitted = false;
        }

        public async Task StatisticsEmit(MqttMessage message, PublishParameters parameters = default)
        {
            // Statistics have only message and payload overloads, with no named variants.
            await Publish(message, Signature.ToEndpointAddress("stat"), retained: true, parameters);
            _statisticsEmitted = true;
        }

        public Task StatisticsEmit<T>(T payload, PublishParameters parameters = default)
            => StatisticsEmit(BuildMessage(payload), parameters);

        public async Task StatisticsClear()
        {
            await Context.Client.RetainedClear(Signature.ToEndpointAddress("stat"));
            _statisticsEmitted = false;
        }
    }
}
