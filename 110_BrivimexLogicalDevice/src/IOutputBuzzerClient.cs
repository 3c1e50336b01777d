/*
 * Contract for a buzzer output client, which adds three commands to the usual state subscriptions
 * and StateGet query: On, Cycle and Off. Each command returns a plain MqttResult with no payload.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using Brivimex.LogicalDevice.Commands;
using Brivimex.LogicalDevice.Events;
using Brivimex.LogicalDevice.States;

namespace Brivimex.LogicalDevice
{
    public interface IOutputBuzzerClient: ILogicalDeviceClient
    {
        IDeliverySubscription<OutputBuzzerState> StateReceived { get; }

        IDeliverySubscription<OutputBuzzerStateChangedEvent> StateChanged { get; }

        Task<MqttResult<OutputBuzzerState>> StateGet(
            TimeSpan? timeout = null,
            CancellationToken cancellationToken = default);

        Task<MqttResult> On(RequestParameters? parameters = null);

        /// <summary>
        /// Unlike On and Off, Cycle needs an OutputBuzzerCycleArguments object from the caller.
        /// </summary>
        Task<MqttResult> Cycle(OutputBuzzerCycleArguments arguments, RequestParameters? parameters = null);

        Task<MqttResult> Off(RequestParameters? parameters = null);
    }
}
