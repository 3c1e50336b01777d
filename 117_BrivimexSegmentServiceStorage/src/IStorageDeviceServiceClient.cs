/*
 * Declares the client contract for the storage service's device records: three event
 * subscriptions, plus request calls that each return a Task of MqttResult and take an optional
 * RequestParameters defaulting to null. Unqualified DeviceDto resolves through the alias to the
 * storage Device.Dto type. Most operations come in a single and a batch form, and lookups are
 * overloaded on Guid and string identifiers.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Brivimex.Bus.Mqtt;
using Brivimex.Device;
using Brivimex.Device.Dto;
using Brivimex.Segment.Service.Storage.Device.Commands;
using Brivimex.Segment.Service.Storage.Device.Dto;
using Brivimex.Service;
using DeviceDto = Brivimex.Segment.Service.Storage.Device.Dto.DeviceDto;
using TaskEx = System.Threading.Tasks.Task;

namespace Brivimex.Segment.Service.Storage
{
    public interface IStorageDeviceServiceClient : IRemoteEndpoint
    {
        /// <summary>
        /// The three subscriptions are get-only and each is typed by its own event class from the
        /// Device.Events namespace.
        /// </summary>
        IDeliverySubscription<Device.Events.DevicesRegisteredEvent> DevicesRegistered { get; }
        IDeliverySubscription<Device.Events.DevicesUnregisteredEvent> DevicesUnregistered { get; }
        IDeliverySubscription<Device.Events.DevicesModifiedEvent> DevicesModified { get; }

        /// <summary>
        /// Both arguments default to null, so List() with no arguments is a valid call.
        /// </summary>
        Task<MqttResult<DevicesListResponse>> List(Pagination pagination = null, RequestParameters parameters = null);

        Task<MqttResult<DevicesQueryResponse>> Query(DevicesQueryArguments arguments, RequestParameters parameters = null);

        Task<MqttResult<DevicesQueryQlResponse>> QueryQl(DevicesQueryQlArguments arguments, RequestParameters parameters = null);

        /// <summary>
        /// A bare null argument to Get does not compile, because the string overload and both
        /// IEnumerable overloads accept it equally well.
        /// </summary>
        Task<MqttResult<DeviceDto>> Get(Guid id, RequestParameters parameters = null);

        Task<MqttResult<IList<DeviceDto>>> Get(IEnumerable<Guid> controllersIds, RequestParameters parameters = null);

        Task<MqttResult<DeviceDto>> Get(string id, RequestParameters parameters = null);

        Task<MqttResult<IList<DeviceDto>>> Get(IEnumerable<string> controllersIds, RequestParameters parameters = null);

        Task<MqttResult<DeviceDto>> GetByCategory(string category, RequestParameters parameters = null);

        Task<MqttResult<IList<DeviceDto>>> GetByCategories(IEnumerable<string> categories, RequestParameters parameters = null);

        Task<MqttResult<IList<DeviceSnapshotBaseDto>>> DevicesDiscover(DevicesDiscoverArguments arguments, RequestParameters parameters = null);

        /// <summary>
        /// Registration returns the device in the Brivimex.Device.Dto shape, not the storage
        /// DeviceDto alias used by the lookup calls.
        /// </summary>
        Task<MqttResult<IList<Brivimex.Device.Dto.DeviceDto>>> DevicesRegister(IEnumerable<DevicesRegisterDto> dtos, RequestParameters parameters = null);

        Task<MqttResult<Brivimex.Device.Dto.DeviceDto>> DeviceRegister(DevicesRegisterDto dto, RequestParameters parameters = null);

        Task<MqttResult<DevicesModifyResponse>> DevicesModify(IEnumerable<DeviceModifyDto> dtos, RequestParameters parameters = null);

        /// <summary>
        /// The single-item modify returns the same DevicesModifyResponse as the batch form, not one
        /// device.
        /// </summary>
        Task<MqttResult<DevicesModifyResponse>> DeviceModify(DeviceModifyDto dto, RequestParameters parameters = null);

        Task<MqttResult<DeviceDto>> DeviceUnregister(string id, RequestParameters parameters = null);

        Task<MqttResult<IList<DeviceDto>>> DevicesUnregister(IEnumerable<string> ids, RequestParameters parameters = null);

        /// <summary>
        /// Node names arrive as a HashSet, so duplicates collapse before the call; the overload
        /// below takes one plain string.
        /// </summary>
        Task<MqttResult<IList<DeviceDto>>> DevicesDeleteByNodeNames(HashSet<string> nodeNames, RequestParameters parameters = null);

        Task<MqttResult<IList<DeviceDto>>> DevicesDeleteByNodeName(string nodeName, RequestParameters parameters = null);
    }
}
