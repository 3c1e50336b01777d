/*
 * Contract for a reader input client, which adds a CodeReceived event subscription to the usual
 * state and state-change subscriptions and the on-demand StateGet query.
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
    public interface IInputReaderClient: ILogicalDeviceClient
    {
        IDeliverySubscription<InputReaderState> StateReceived { get; }

        IDeliverySubscription<InputReaderStateChangedEvent> StateChanged { get; }

        IDeliverySubscription<InputReaderCodeReceivedEvent> CodeReceived { get; }

        Task<MqttResult<InputReaderState>> StateGet(
            TimeSpan? timeout = null,
            CancellationToken cancellationToken = default);
    }
}
