/*
 * Contract for a logical input client, which adds a WasActiveFor event subscription to the usual
 * state and change subscriptions and the StateGet query.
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
    public interface IInputLogicalClient: ILogicalDeviceClient
    {
        IDeliverySubscription<InputLogicalState> StateReceived { get; }

        IDeliverySubscription<InputLogicalStateChangedEvent> StateChanged { get; }

        IDeliverySubscription<InputLogicalWasActiveForEvent> WasActiveFor { get; }

        Task<MqttResult<InputLogicalState>> StateGet(
            TimeSpan? timeout = null,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes a duration and a callback that is handed a TimeSpan. The returned Task carries no
        /// result value.
        /// </summary>
        Task ActiveForObserve(TimeSpan duration, Action<TimeSpan> callback);
    }
}
