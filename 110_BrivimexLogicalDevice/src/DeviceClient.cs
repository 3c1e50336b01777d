/*
 * Client for the remote device endpoint, registered under the "device" API name. It exposes typed
 * subscriptions for pushed device state and state-change events, plus StateGet to fetch the
 * current state on request.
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
    internal class DeviceClient : RemoteEndpoint, IDeviceClient
    {
        public DeviceClient(
            IServiceContext context,
            EndpointSignature signature, 
            ILogger<DeviceClient> logger = null) : base(context, signature, "device", logger)
        {
            // Subscriptions come from the base class's States and Events collections, so this
            // client adds no delivery logic of its own; the factory awaits Initialize before
            // returning it.
            StateReceived = States.CreateTypedSubscription<DeviceState>();
            StateChanged = Events.CreateTypedSubscription<DeviceStateChangedEvent>();
        }

        public override IApiEndpointMetadata API => ApiMetadata.FromType<DeviceAPI>();

        public LogicalDeviceType Type => LogicalDeviceType.Device;

        public IDeliverySubscription<DeviceState> StateReceived { get; }
        
        public IDeliverySubscription<DeviceStateChangedEvent> StateChanged { get; }

        public Task<MqttResult<DeviceState>> StateGet(TimeSpan? timeout = null, CancellationToken cancellationToken = default)
        {
            return StateGetTyped<DeviceState>(timeout, cancellationToken);
        }
    }
}
