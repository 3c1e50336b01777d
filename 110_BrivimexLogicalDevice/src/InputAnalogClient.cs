/*
 * Client for the remote analog input endpoint, passed to the base as "input_analog". It offers
 * typed subscriptions for pushed state and state-change events and a one-off StateGet.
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
    internal class InputAnalogClient : RemoteEndpoint, IInputAnalogClient
    {
        public InputAnalogClient(
            IServiceContext context,
            EndpointSignature signature, 
            ILogger<InputAnalogClient> logger = null) : base(context, signature, "input_analog", logger)
        {
            StateReceived = States.CreateTypedSubscription<InputAnalogState>();
            StateChanged = Events.CreateTypedSubscription<InputAnalogStateChangedEvent>();
        }

        public override IApiEndpointMetadata API => ApiMetadata.FromType<InputAnalogAPI>();

        public LogicalDeviceType Type => LogicalDeviceType.InputAnalog;

        public IDeliverySubscription<InputAnalogState> StateReceived { get; }
        
        public IDeliverySubscription<InputAnalogStateChangedEvent> StateChanged { get; }

        /// <summary>
        /// Timeout and cancellation pass straight to the base StateGetTyped; with a null timeout,
        /// the wait is left to that method.
        /// </summary>
        public Task<MqttResult<InputAnalogState>> StateGet(TimeSpan? timeout = null, CancellationToken cancellationToken = default)
        {
            return StateGetTyped<InputAnalogState>(timeout, cancellationToken);
        }
    }
}
