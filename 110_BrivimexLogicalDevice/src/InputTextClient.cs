/*
 * Client for the remote text input endpoint ("input_text"). It offers typed subscriptions for
 * state, state changes and received text data, plus StateGet to read the current state.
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
    internal class InputTextClient : RemoteEndpoint, IInputTextClient
    {
        public InputTextClient(
            IServiceContext context,
            EndpointSignature signature, 
            ILogger<InputTextClient> logger = null) : base(context, signature, "input_text", logger)
        {
            StateReceived = States.CreateTypedSubscription<InputTextState>();
            StateChanged = Events.CreateTypedSubscription<InputTextStateChangedEvent>();
            // TextReceived is typed to InputTextDataReceivedEvent and is the only subscription
            // here beyond state and state change.
            TextReceived = Events.CreateTypedSubscription<InputTextDataReceivedEvent>();
        }

        public override IApiEndpointMetadata API => ApiMetadata.FromType<InputTextAPI>();

        public LogicalDeviceType Type => LogicalDeviceType.InputText;

        public IDeliverySubscription<InputTextState> StateReceived { get; }
        
        public IDeliverySubscription<InputTextStateChangedEvent> StateChanged { get; }

        public IDeliverySubscription<InputTextDataReceivedEvent> TextReceived { get; }

        public Task<MqttResult<InputTextState>> StateGet(TimeSpan? timeout = null, CancellationToken cancellationToken = default)
        {
            return StateGetTyped<InputTextState>(timeout, cancellationToken);
        }
    }
}
