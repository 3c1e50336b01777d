/*
 * Contract for one remote device: subscriptions to its connection, modification and configuration
 * events, plus Get and Modify requests returning typed MQTT results.
 */
using Brivimex.API.Events;
using Brivimex.Bus.Mqtt;
using Brivimex.Device.Commands;
using Brivimex.Device.Events;
using Brivimex.Service;
using System.Threading.Tasks;

namespace Brivimex.Device
{
    public interface IDeviceClient : IRemoteEndpoint
    {
        IDeliverySubscription Connected { get; }

        IDeliverySubscription Disconnected { get; }

        IDeliverySubscription<DeviceModifiedEvent> Modified { get; }

        IDeliverySubscription<ConfigurationChangedEvent> ConfigurationChanged { get; }

        /// <summary>
        /// Arguments may be omitted for Get but must be supplied to Modify.
        /// </summary>
        Task<MqttResult<DeviceGetResponse>> Get(DeviceGetArguments arguments = default, RequestParameters parameters = default);

        Task<MqttResult<DeviceModifyResponse>> Modify(DeviceModifyArguments arguments, RequestParameters parameters = default);
    }
}
