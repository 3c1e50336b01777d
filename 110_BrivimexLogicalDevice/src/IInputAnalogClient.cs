/*
 * Contract for an analog input client, which has the same shape as the other device clients: a
 * subscription to pushed state, a subscription to change events and an on-demand StateGet query.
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
    public interface IInputAnalogClient: ILogicalDeviceClient
    {
        IDeliverySubscription<InputAnalogState> StateReceived { get; }

        IDeliverySubscription<InputAnalogStateChangedEvent> StateChanged { get; }

        Task<MqttResult<InputAnalogState>> StateGet(
            TimeSpan? timeout = null,
            CancellationToken cancellationToken = default);
    }
}
