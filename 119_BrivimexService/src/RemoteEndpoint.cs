/*
 * Acts as the client-side view of another endpoint on the MQTT bus, built from the shared service
 * context, the endpoint signature and a schema. It subscribes to that endpoint's events, states,
 * verbalized events and per-level log topics, and it sends commands as requests and logs their
 * outcome. It also reads retained beacon and state messages, and waits for availability through a
 * beacon monitor that is created once, on first use, and disposed with the endpoint.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Brivimex.Bus.Mqtt;
using Microsoft.Extensions.Logging;
using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt.Logging;

using MQTTnet.Protocol;

namespace Brivimex.Service
{
    public class RemoteEndpoint : Endpoint, IRemoteEndpoint
    {
        private readonly AsyncLazy<IBeaconMonitor>          _beaconMonitor;
        public RemoteEndpoint(IServiceContext context, EndpointSignature signature, string schema, ILogger? logger = default)
            : base(context, signature, schema, logger)
        {
            // The monitor is not built here: CreateBeaconMonitor runs on the first await of the
            // lazy, and both wait methods then share that single initialized instance.
            _beaconMonitor   = new AsyncLazy<IBeaconMonitor>(CreateBeaconMonitor);
            OnDispose       += () => _beaconMonitor.Dispose();
            Events              = CreateSubscription(EventsAddress);
            States              = CreateSubscription(StatesAddress);
            // Verbalized events travel on the events address narrowed to the "verbalized_event"
            // operation, and the transform wraps each delivery in a VerbalizedEvent.
            VerbalizedEvents    = CreateSubscription(EventsAddress.WithOperation("verbalized_event")).CreateTypedSubscription(new DeliveryHandlerParameters<VerbalizedEvent>
            {
                DataTransform   = delivery => new VerbalizedEvent(delivery)
            });
            // Each log topic gets a raw subscription plus a typed MqttLogMessage subscription
            // created from it, so a consumer can take either form of the same address.
            LogsRaw             = CreateSubscription(LogsAddress);
            Logs                = LogsRaw.CreateTypedSubscription<MqttLogMessage>();
            LogsTraceRaw        = CreateSubscription(LogsTraceAddress);
            LogsTrace           = LogsTraceRaw.CreateTypedSubscription<MqttLogMessage>();
            LogsDebugRaw        = CreateSubscription(LogsDebugAddress);
            LogsDebug           = LogsDebugRaw.CreateTypedSubscription<MqttLogMessage>();
            LogsInformationRaw  = CreateSubscription(LogsInformationAddress);
            LogsInformation     = LogsInformationRaw.CreateTypedSubscription<MqttLogMessage>();
            LogsWarningRaw      = CreateSubscription(LogsWarningAddress);
            LogsWarning         = LogsWarningRaw.CreateTypedSubscription<MqttLogMessage>();
            LogsErrorRaw        = CreateSubscription(LogsErrorAddress);
            LogsError           = LogsErrorRaw.CreateTypedSubscription<MqttLogMessage>();
            LogsCriticalRaw     = CreateSubscription(LogsCriticalAddress);
            LogsCritical        = LogsCriticalRaw.CreateTypedSubscription<MqttLogMessage>();
        }

        public virtual IApiEndpointMetadata                     API                 { get; }
        public IDeliverySubscription                            Events              { get; }
        public IDeliverySubscription                            States              { get; }
        public IDeliverySubscription<VerbalizedEvent>           VerbalizedEvents    { get; }
        public IDeliverySubscription                            LogsRaw             { get; }
        public IDeliverySubscription<MqttLogMessage>            Logs                { get; }
        public IDeliverySubscription                            LogsTraceRaw        { get; }
        public IDeliverySubscription<MqttLogMessage>            LogsTrace           { get; }
        public IDeliverySubscription                            LogsDebugRaw        { get; }
        public IDeliverySubscription<MqttLogMessage>            LogsDebug           { get; }
        public IDeliverySubscription                            LogsInformationRaw  { get; }
        public IDeliverySubscription<MqttLogMessage>            LogsInformation     { get; }
        public IDeliverySubscription                            LogsWarningRaw      { get; }
        public IDeliverySubscription<MqttLogMessage>            LogsWarning         { get; }
        public IDeliverySubscription                            LogsErrorRaw        { get; }
        public IDeliverySubscription<MqttLogMessage>            LogsError           { get; }
        public IDeliverySubscription                            LogsCriticalRaw     { get; }
        public IDeliverySubscription<MqttLogMessage>            LogsCritical        { get; }

        /// <summary>
        /// The beacon is read as a single retained message at the endpoint's "beacon" address;
        /// IsBeaconOn reports true only when that read yields a delivery.
        /// </summary>
        public Task<MqttDelivery?>  BeaconGet(TimeSpan? timeout = default, CancellationToken cancellationToken = default) =>
            Context.Client.RetainedGetSingle(Signature.ToEndpointAddress("beacon"), timeout, cancellationToken);
        public async Task<bool>     IsBeaconOn(TimeSpan? timeout = default, CancellationToken cancellationToken = default)
        {
            var beacon = await BeaconGet(timeout, cancellationToken);
            return beacon.IsNotNull();
        }
        /// <summary>
        /// Each direct call builds and initializes a new monitor, separate from the one cached in
        /// the lazy field; Initialize completes before the monitor is returned.
        /// </summary>
        public async Task<IBeaconMonitor> CreateBeaconMonitor()
        {
            var result = new BeaconMonitor(this);
            await result.Initialize();

            return result;
        }
        /// <summary>
        /// The request carries this endpoint's signature, is stamped with the endpoint schema and
        /// is sent at high priority; the name is optional and defaults to null.
        /// </summary>
        public MqttMessage          BuildCommand<T>(T payload, string? name = null) =>
            Context.Client                          .MessageBuilder.BuildRequest(payload, name, Signature)
                                                                   .WithSchema(Schema)
                                                                   .WithPriority(MqttMessagePriorityType.High);
        public async Task<MqttResult>  Command(MqttMessage message, RequestParameters? parameters = default)
        {
            // The raw request result is turned into an MqttResult tied to the sent message, and
            // its state picks the log level: Ok logs at Trace, Timeout at Warning and every other
            // state at Error. A timed-out command therefore shows up as a warning with its id,
            // name, destination and elapsed time.
            var result          = await Context.Client.Request(message, CommandsAddress, parameters)
                                                      .AsMqttResult(message);
            var logLevel        = result.ResultState switch
            {
                MqttResultState.Ok              => LogLevel.Trace,
                MqttResultState.Timeout         => LogLevel.Warning,

                _                               => LogLevel.Error
            };
            
            Logger?.Log(logLevel, "command id:{id} name:{name} destination:{destination} result:{result} by {duration}", result.Request.Header.ID, result.Request.Header.Name, result.Request.Header.Destination, result.ResultState, result.Elapsed);
            return result;
        }
        public Task<MqttResult>        Command<T>(T payload, RequestParameters? parameters = null) =>
            Command(BuildCommand(payload), parameters);
        /// <summary>
        /// A single string argument binds to this overload rather than to Command&lt;T&gt;, because
        /// C# prefers the non-generic method on a tie, so the string becomes the command name with
        /// a null payload.
        /// </summary>
        public Task<MqttResult>        Command(string name, RequestParameters? parameters = null) =>
            Command(BuildCommand<object?>(null, name), parameters);
        public Task<MqttResult>        Command<T>((string Name, T Payload) namedPayload, RequestParameters? parameters = default) =>
            Command(BuildCommand(namedPayload.Payload, namedPayload.Name), parameters);
        public Task<MqttResult> StateGetRaw(TimeSpan? timeout = default, CancellationToken cancellationToken = default) =>
            Context.Client.RetainedGetSingle(StatesAddress, timeout, cancellationToken).AsMqttResult();
        /// <summary>
        /// Unlike StateGetRaw, the typed read converts the retained state payload to TData through
        /// DeliveryDataTransform.FromPayloadOptional.
        /// </summary>
        public Task<MqttResult<TData>> StateGetTyped<TData>(TimeSpan? timeout = default, CancellationToken cancellationToken = default) =>
            Context.Client.RetainedGetSingle(StatesAddress, timeout, cancellationToken).AsMqttResult<TData>(null, DeliveryDataTransform.FromPayloadOptional<TData>);
        public async Task<bool> WaitUntilAvailable(TimeSpan? timeout = default, CancellationToken cancellationToken = default)
        {
            var monitor     = await _beaconMonitor;
            var result      = await monitor.WaitUntilAvailable(timeout, cancellationToken);

            return result;
        }
        public async Task<bool> WaitUntilUnavailable(TimeSpan? timeout = default, CancellationToken cancellationToken = default)
        {
            var monitor     = await _beaconMonitor;
            var result      = await monitor.WaitUntilUnavailable(timeout, cancellationToken);

            return result;
        }
    }
}
