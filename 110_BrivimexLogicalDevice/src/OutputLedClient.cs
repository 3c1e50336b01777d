/*
 * LED output client built on RemoteEndpoint, with "output_led" as the string passed to the base
 * class. The on, temporary-on, cycle and temporary-cycle commands all build an
 * OutputLedOnArguments. The plain form and the Temporary form of a command differ only in the last
 * constructor slot, which is null for the plain command and holds the duration for the Temporary
 * one. Off and OffTemporary build OutputLedOffArguments in the same way. The state query and the
 * subscriptions work as in the other output clients.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Threading;
using System.Threading.Tasks;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using Brivimex.API;
using Brivimex.API.Metadata;
using Brivimex.LogicalDevice.Commands;
using Brivimex.LogicalDevice.Events;
using Brivimex.LogicalDevice.States;

namespace Brivimex.LogicalDevice
{
    internal class OutputLedClient : RemoteEndpoint, IOutputLedClient
    {
        public OutputLedClient(IServiceContext context, EndpointSignature signature, ILogger<OutputLedClient>? logger = null)
            : base(context, signature, "output_led", logger)
        {
            StateReceived = States.CreateTypedSubscription<OutputLedState>();
            StateChanged = Events.CreateTypedSubscription<OutputLedStateChangedEvent>();
        }

        public override IApiEndpointMetadata API => ApiMetadata.FromType<OutputLedAPI>();

        public LogicalDeviceType Type => LogicalDeviceType.OutputLed;

        public IDeliverySubscription<OutputLedState> StateReceived { get; }

        public IDeliverySubscription<OutputLedStateChangedEvent> StateChanged { get; }

        public Task<MqttResult<OutputLedState>> StateGet(TimeSpan? timeout = null, CancellationToken cancellationToken = default)
            => StateGetTyped<OutputLedState>(timeout, cancellationToken);

        /// <summary>
        /// The two-argument OutputLedOnArguments constructor takes colour first and duration
        /// second. Here the duration is null, while OnTemporary passes its duration in that slot.
        /// </summary>
        public Task<MqttResult> On(OutputLedColorType? color = null, RequestParameters? parameters = null)
            => Command(new OutputLedOnArguments(color, null), parameters);

        public Task<MqttResult> OnTemporary(TimeSpan duration, OutputLedColorType? color = null, RequestParameters? parameters = null)
            => Command(new OutputLedOnArguments(color, duration), parameters);

        /// <summary>
        /// The five-argument constructor takes the cycle values in the method's own order, followed
        /// by the temporary duration, which is null here. For example, Cycle(500ms) produces
        /// OutputLedOnArguments(500ms, null, null, null, null).
        /// </summary>
        public Task<MqttResult> Cycle(
            TimeSpan durationPrimary,
            OutputLedColorType? colorPrimary = null,
            TimeSpan? durationAlternating = null,
            OutputLedColorType? colorAlternating = null,
            RequestParameters? parameters = null)
            => Command(new OutputLedOnArguments(durationPrimary, colorPrimary, durationAlternating, colorAlternating, null), parameters);

        /// <summary>
        /// The duration moves from the first method parameter to the last constructor argument. For
        /// example, CycleTemporary(10s, 500ms, colorPrimary: c) produces
        /// OutputLedOnArguments(500ms, c, null, null, 10s).
        /// </summary>
        public Task<MqttResult> CycleTemporary(
            TimeSpan duration,
            TimeSpan durationPrimary,
            OutputLedColorType? colorPrimary = null,
            TimeSpan? durationAlternating = null,
            OutputLedColorType? colorAlternating = null,
            RequestParameters? parameters = null)
            => Command(new OutputLedOnArguments(durationPrimary, colorPrimary, durationAlternating, colorAlternating, duration), parameters);

        /// <summary>
        /// OutputLedOffArguments is built with no arguments, while OffTemporary passes its duration
        /// to a one-argument constructor.
        /// </summary>
        public Task<MqttResult> Off(RequestParameters? parameters = null)
            => Command(new OutputLedOffArguments(), parameters);

        public Task<MqttResult> OffTemporary(TimeSpan duration, RequestParameters? parameters = null)
            => Command(new OutputLedOffArguments(duration), parameters);
    }
}
