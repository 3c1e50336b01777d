/*
 * Contract for a text input client, which adds a TextReceived subscription for data events to the
 * usual state and state-change subscriptions and the on-demand StateGet query.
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
    public interface IInputTextClient: ILogicalDeviceClient
    {
        IDeliverySubscription<InputTextState> StateReceived { get; }

        IDeliverySubscription<InputTextStateChangedEvent> StateChanged { get; }

        IDeliverySubscription<InputTextDataReceivedEvent> TextReceived { get; }

        Task<MqttResult<InputTextState>> StateGet(
            TimeSpan? timeout = null,
            CancellationToken cancellationToken = default);
    }
}
