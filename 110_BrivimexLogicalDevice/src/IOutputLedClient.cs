/*
 * Contract for an LED output client that can switch the LED on, cycle it between a primary and an
 * alternating colour, or switch it off. Each of these three actions has a Temporary variant that
 * takes an extra leading duration. Colours are optional in every command.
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
    public interface IOutputLedClient: ILogicalDeviceClient
    {
        IDeliverySubscription<OutputLedState> StateReceived { get; }

        IDeliverySubscription<OutputLedStateChangedEvent> StateChanged { get; }

        Task<MqttResult<OutputLedState>> StateGet(
            TimeSpan? timeout = null,
            CancellationToken cancellationToken = default);

        Task<MqttResult> On(
            OutputLedColorType? color = null,
            RequestParameters? parameters = null);

        /// <summary>
        /// Same as On, except that it takes a duration in addition to the optional colour.
        /// </summary>
        Task<MqttResult> OnTemporary(
            TimeSpan duration,
            OutputLedColorType? color = null,
            RequestParameters? parameters = null);

        /// <summary>
        /// Only durationPrimary is required. The alternating duration, the alternating colour and
        /// the primary colour may all be left null.
        /// </summary>
        Task<MqttResult> Cycle(
            TimeSpan durationPrimary,
            OutputLedColorType? colorPrimary = null,
            TimeSpan? durationAlternating = null,
            OutputLedColorType? colorAlternating = null, 
            RequestParameters? parameters = null);

        /// <summary>
        /// The first TimeSpan is the temporary duration and the second is the primary phase length,
        /// so take care not to swap them.
        /// </summary>
        Task<MqttResult> CycleTemporary(
            TimeSpan duration,
            TimeSpan durationPrimary,
            OutputLedColorType? colorPrimary = null,
            TimeSpan? durationAlternating = null,
            OutputLedColorType? colorAlternating = null,
            RequestParameters? parameters = null);

        Task<MqttResult> Off(RequestParameters? parameters = null);

        /// <summary>
        /// The only off command that needs an argument besides the request parameters.
        /// </summary>
        Task<MqttResult> OffTemporary(TimeSpan duration, RequestParameters? parameters = null);
    }
}
