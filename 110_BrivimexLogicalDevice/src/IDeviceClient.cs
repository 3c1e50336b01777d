/*
 * Contract for a generic device client, which offers a subscription to pushed DeviceState, a
 * subscription to state-change events and an on-demand state query with an optional timeout and
 * cancellation.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using Brivimex.LogicalDevice.Events;
using Brivimex.LogicalDevice.States;

namespace Brivimex.LogicalDevice
{
    public interface IDeviceClient: ILogicalDeviceClient
    {
        IDeliverySubscription<DeviceState> StateReceived { get; }

        IDeliverySubscription<DeviceStateChangedEvent> StateChanged { get; }

        Task<MqttResult<DeviceState>> StateGet(
            TimeSpan? timeout = null,
            CancellationToken cancellationToken = default);
    }
}
