/*
 * Contract for a logical output client with on and off commands, each also offered in a Temporary
 * form that takes a duration. Every command has a waitIncomplete flag that defaults to false.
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
    public interface IOutputLogicalClient: ILogicalDeviceClient
    {
        IDeliverySubscription<OutputLogicalState> StateReceived { get; }

        IDeliverySubscription<OutputLogicalStateChangedEvent> StateChanged { get; }

        Task<MqttResult<OutputLogicalState>> StateGet(
            TimeSpan? timeout = null,
            CancellationToken cancellationToken = default);

        Task<MqttResult> On(bool waitIncomplete = false, RequestParameters? parameters = null);

        /// <summary>
        /// The duration comes first, ahead of the waitIncomplete flag and the parameters.
        /// </summary>
        Task<MqttResult> OnTemporary(TimeSpan duration, bool waitIncomplete = false, RequestParameters? parameters = null);

        Task<MqttResult> Off(bool waitIncomplete = false, RequestParameters? parameters = null);

        Task<MqttResult> OffTemporary(TimeSpan duration, bool waitIncomplete = false, RequestParameters? parameters = null);
    }
}
