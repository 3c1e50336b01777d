/*
 * Client for the remote input reader endpoint ("input_reader"). It exposes typed subscriptions for
 * pushed state, state changes and received codes, and StateGet for an on-demand state read.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Brivimex.API;
using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.LogicalDevice.Events;
using Brivimex.LogicalDevice.States;
using Brivimex.Service;

namespace Brivimex.LogicalDevice
{
    internal class InputReaderClient : RemoteEndpoint, IInputReaderClient
    {
        public InputReaderClient(
            IServiceContext context,
            EndpointSignature signature, 
            ILogger<InputReaderClient> logger = null) : base(context, signature, "input_reader", logger)
        {
            StateReceived = States.CreateTypedSubscription<InputReaderState>();
            StateChanged = Events.CreateTypedSubscription<InputReaderStateChangedEvent>();
            // CodeReceived is built from the same Events collection as StateChanged; the two
            // differ only in the event type each is typed to.
            CodeReceived = Events.CreateTypedSubscription<InputReaderCodeReceivedEvent>();
        }

        public override IApiEndpointMetadata API => ApiMetadata.FromType<InputReaderAPI>();

        public LogicalDeviceType Type => LogicalDeviceType.InputReader;

        public IDeliverySubscription<InputReaderState> StateReceived { get; }
        
        public IDeliverySubscription<InputReaderStateChangedEvent> StateChanged { get; }
        
        public IDeliverySubscription<InputReaderCodeReceivedEvent> CodeReceived { get; }

        public Task<MqttResult<InputReaderState>> StateGet(TimeSpan? timeout = null, CancellationToken cancellationToken = default)
        {
            return StateGetTyped<InputReaderState>(timeout, cancellationToken);
        }
    }
}
