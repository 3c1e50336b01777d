/*
 * Buzzer output client built on RemoteEndpoint, which implements IOutputBuzzerClient. The
 * constructor hands the base class an "output_buzzer" string and creates the typed state and event
 * subscriptions from the inherited States and Events sources. The commands and the state query
 * delegate to the inherited Command and StateGetTyped helpers.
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
    internal class OutputBuzzerClient : RemoteEndpoint, IOutputBuzzerClient
    {
        /// <summary>
        /// The logger is optional and is passed through to the base class unchanged.
        /// </summary>
        public OutputBuzzerClient(IServiceContext context, EndpointSignature signature, ILogger<OutputBuzzerClient>? logger = null)
            : base(context, signature, "output_buzzer", logger)
        {
            // The subscriptions are created once, in the constructor, so the getter-only
            // properties return the same instances for the whole life of the client.
            StateReceived = States.CreateTypedSubscription<OutputBuzzerState>();
            StateChanged = Events.CreateTypedSubscription<OutputBuzzerStateChangedEvent>();
        }

        /// <summary>
        /// The API metadata is built from the OutputBuzzerAPI type on each read of this property.
        /// </summary>
        public override IApiEndpointMetadata API => ApiMetadata.FromType<OutputBuzzerAPI>();

        public LogicalDeviceType Type => LogicalDeviceType.OutputBuzzer;

        public IDeliverySubscription<OutputBuzzerState> StateReceived { get; }

        public IDeliverySubscription<OutputBuzzerStateChangedEvent> StateChanged { get; }

        public Task<MqttResult<OutputBuzzerState>> StateGet(TimeSpan? timeout = null, CancellationToken cancellationToken = default)
            => StateGetTyped<OutputBuzzerState>(timeout, cancellationToken);

        /// <summary>
        /// On and Off send a command name string to Command, while Cycle sends the caller's
        /// argument object, so the two kinds go through different Command overloads.
        /// </summary>
        public Task<MqttResult> On(RequestParameters? parameters = null)
            => Command("on", parameters);

        public Task<MqttResult> Cycle(OutputBuzzerCycleArguments arguments, RequestParameters? parameters = null)
            => Command(arguments, parameters);

        public Task<MqttResult> Off(RequestParameters? parameters = null)
            => Command("off", parameters);
    }
}
