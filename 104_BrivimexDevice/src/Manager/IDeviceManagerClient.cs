/*
 * Contract for the device manager endpoint. It has typed subscriptions to device registration,
 * modification and unregistration, and requests to list, fetch, query, discover, register, modify
 * and unregister devices. Each request returns a task of a typed MqttResult.
 */
using Brivimex.Bus.Mqtt;
using Brivimex.Device.Manager.Commands;
using Brivimex.Device.Manager.Events;
using Brivimex.Service;
using System.Threading.Tasks;

namespace Brivimex.Device.Manager
{
    /// <summary>
    /// Extending IRemoteEndpoint gives callers the base endpoint members as well.
    /// </summary>
    public interface IDeviceManagerClient : IRemoteEndpoint
    {
        IDeliverySubscription<DevicesRegisteredEvent> DevicesRegistered { get; }

        IDeliverySubscription<DevicesModifiedEvent> DevicesModified { get; }

        IDeliverySubscription<DevicesUnregisteredEvent> DevicesUnregistered { get; }

        /// <summary>
        /// DevicesList has optional arguments, and the other requests except DevicesDiscover need
        /// an arguments object.
        /// </summary>
        Task<MqttResult<DevicesListResponse>> DevicesList(DevicesListArguments arguments = default, RequestParameters parameters = default);

        Task<MqttResult<DevicesGetResponse>> DevicesGet(DevicesGetArguments arguments, RequestParameters parameters = default);

        Task<MqttResult<DevicesGetByCategoriesResponse>> DevicesGetByCategories(DevicesGetByCategoriesArguments arguments, RequestParameters parameters = default);

        Task<MqttResult<DevicesGetByCorrelationDataResponse>> DevicesGetByCorrelationData(DevicesGetByCorrelationDataArguments arguments, RequestParameters parameters = default);

        Task<MqttResult<DevicesQueryResponse>> DevicesQuery(DevicesQueryArguments arguments, RequestParameters parameters = default);

        /// <summary>
        /// DevicesDiscover takes only request parameters and no arguments.
        /// </summary>
        Task<MqttResult<DevicesDiscoverResponse>> DevicesDiscover(RequestParameters parameters = default);

        Task<MqttResult<DevicesRegisterResponse>> DevicesRegister(DevicesRegisterArguments arguments, RequestParameters parameters = default);

        Task<MqttResult<DevicesModifyResponse>> DevicesModify(DevicesModifyArguments arguments, RequestParameters parameters = default);

        Task<MqttResult<DevicesUnregisterResponse>> DevicesUnregister(DevicesUnregisterArguments arguments, RequestParameters parameters = default);
    }
}
