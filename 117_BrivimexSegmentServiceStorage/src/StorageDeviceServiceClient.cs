/*
 * Wraps device manager commands on a remote MQTT endpoint. Each method packs its inputs into an
 * arguments object and sends it through the base Command with optional request parameters. It then
 * turns the reply into an MqttResult with AsMqttResult. Single-item methods reuse the plural
 * argument types and take the first item of the reply. List methods pass the reply items through
 * EmptyIfNull. The constructor also opens typed subscriptions for device registered, unregistered
 * and modified events.
 */
using Microsoft.Extensions.Logging;
using Brivimex.Bus.Mqtt;
using Brivimex.Segment.Service.Storage;
using Brivimex.Segment.Service.Storage.Device;
using Brivimex.Segment.Service.Storage.Device.Commands;
using Brivimex.Segment.Service.Storage.Device.Dto;
using Brivimex.Segment.Service.Storage.Device.Events;
using Brivimex.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Brivimex.Segment.Service.Storage
{

    public class StorageDeviceServiceClient : RemoteEndpoint, IStorageDeviceServiceClient
    {
        /// <summary>
        /// The base receives the device API signature bound to the given node through WithNode,
        /// plus the endpoint name. The three subscriptions are created here, so the properties are
        /// set once the object exists.
        /// </summary>
        public StorageDeviceServiceClient(IServiceContext context, string node = null, ILogger<IStorageDeviceServiceClient> logger = null) : base(context, DeviceAPI.Signature.WithNode(node), "device_manager", logger)
        {
            DevicesRegistered = Events.CreateTypedSubscription<DevicesRegisteredEvent>();
            DevicesUnregistered = Events.CreateTypedSubscription<DevicesUnregisteredEvent>();
            DevicesModified = Events.CreateTypedSubscription<DevicesModifiedEvent>();
        }

        public IDeliverySubscription<DevicesRegisteredEvent> DevicesRegistered { get; }

        public IDeliverySubscription<DevicesUnregisteredEvent> DevicesUnregistered { get; }

        public IDeliverySubscription<DevicesModifiedEvent> DevicesModified { get; }

        /// <summary>
        /// Retrives a list of objects
        /// </summary>
        /// <param name="pagination">determines which part of the collection we want to fetch</param>
        /// <param name="parameters">request parameters</param>
        public async Task<MqttResult<DevicesListResponse>> List
        (
            Pagination pagination = null,
            RequestParameters parameters = null
        )
        {
            // Pagination may be null and is wrapped as given. The reply payload is read as
            // DevicesListResponse.
            return await Command<DevicesListArguments>(new DevicesListArguments(pagination), parameters)
                            .AsMqttResult<DevicesListResponse>();
        }

        /// <summary>
        /// Allows to get awaitable response for a query command
        /// </summary>
        /// <returns>awaitable response to a query</returns>
        public async Task<MqttResult<DevicesQueryResponse>> Query(DevicesQueryArguments arguments, RequestParameters parameters = null)
        {
            return await Command<DevicesQueryArguments>(arguments, parameters).AsMqttResult<DevicesQueryResponse>();
        }
        public async Task<MqttResult<DeviceDto>> Get(Guid id, RequestParameters parameters = null)
        {
            // Guid overloads convert ids to strings and delegate to the string overloads, so both
            // paths send the same DevicesGetArguments request.
            return await Get(id.ToString(), parameters);
        }

        public async Task<MqttResult<IList<DeviceDto>>> Get(IEnumerable<Guid> ids, RequestParameters parameters = null)
        {
            return await Get(ids.Select(x => x.ToString()), parameters);
        }

        public async Task<MqttResult<DeviceDto>> Get(string id, RequestParameters parameters = null)
        {
            // Items?. gives a null result value when the reply has no item list. FirstOrDefault
            // gives the default when the list is empty. If the reply lists several devices, only
            // the first is returned.
            return await Command(new DevicesGetArguments(id), parameters).AsMqttResult(delivery => delivery.GetPayload<DevicesGetResponse>().Items?.FirstOrDefault());
        }

        public async Task<MqttResult<IList<DeviceDto>>> Get(IEnumerable<string> ids, RequestParameters parameters = null)
        {
            // Unlike the single-id Get, a missing item list goes through EmptyIfNull instead of ?.
            // here.
            return await Command(new DevicesGetArguments(ids), parameters).AsMqttResult(delivery => delivery.GetPayload<DevicesGetResponse>().Items.EmptyIfNull());
        }

        public async Task<MqttResult<DeviceDto>> GetByCategory(string category, RequestParameters parameters = null)
        {
            // Sends the categories request with one category and keeps only the first device in
            // the reply. For example, if three devices match, only the first one is returned.
            return await Command(new DevicesGetByCategoriesArguments(category), parameters).AsMqttResult(delivery => delivery.GetPayload<DevicesGetByCategoriesResponse>().Items?.FirstOrDefault());
        }

        public async Task<MqttResult<IList<DeviceDto>>> GetByCategories(IEnumerable<string> categories, RequestParameters parameters = null)
        {
            // Returns every device in the reply for all given categories; the reply items go
            // through EmptyIfNull.
            return await Command(new DevicesGetByCategoriesArguments(categories), parameters).AsMqttResult(delivery => delivery.GetPayload<DevicesGetByCategoriesResponse>().Items.EmptyIfNull());
        }

        /// <summary>
        /// Allows to get awaitable response for a ql query command
        /// </summary>
        /// <returns>awaitable response to a ql query</returns>
        public async Task<MqttResult<DevicesQueryQlResponse>> QueryQl(DevicesQueryQlArguments arguments, RequestParameters parameters = null)
        {
            // Returns the whole QL reply payload instead of pulling items out of it, so the caller
            // reads whatever fields DevicesQueryQlResponse carries.
            return await Command<DevicesQueryQlArguments>(arguments, parameters).AsMqttResult(delivery => delivery.GetPayload<DevicesQueryQlResponse>());
        }

        public async Task<MqttResult<IList<Brivimex.Device.Dto.DeviceSnapshotBaseDto>>> DevicesDiscover(DevicesDiscoverArguments arguments, RequestParameters parameters = null)
        {
            // Discovery replies hold device snapshot DTOs from the Brivimex.Device.Dto namespace,
            // not the DeviceDto type that Get returns.
            return await Command(arguments, parameters).AsMqttResult(delivery => delivery.GetPayload<DevicesDiscoverResponse>().Items.EmptyIfNull());
        }

        public async Task<MqttResult<IList<Brivimex.Device.Dto.DeviceDto>>> DevicesRegister(IEnumerable<DevicesRegisterDto> dtos, RequestParameters parameters = null)
        {
            return await Command(new DevicesRegisterArguments(dtos), parameters).AsMqttResult(delivery => delivery.GetPayload<DevicesRegisterResponse>().Items.EmptyIfNull());
        }

        public async Task<MqttResult<Brivimex.Device.Dto.DeviceDto>> DeviceRegister(DevicesRegisterDto dto, RequestParameters parameters = null)
        {
            // One DTO is sent through the batch register arguments. The result is the first item
            // of the reply, or the default if the reply has none.
            return await Command(new DevicesRegisterArguments(dto), parameters).AsMqttResult(delivery => delivery.GetPayload<DevicesRegisterResponse>().Items?.FirstOrDefault());
        }

        public async Task<MqttResult<DevicesModifyResponse>> DevicesModify(IEnumerable<DeviceModifyDto> dtos, RequestParameters parameters = null)
        {
            return await Command(new DevicesModifyArguments(dtos), parameters).AsMqttResult(delivery => delivery.GetPayload<DevicesModifyResponse>());
        }

        public async Task<MqttResult<DevicesModifyResponse>> DeviceModify(DeviceModifyDto dto, RequestParameters parameters = null)
        {
            // Unlike single register and unregister, the single modify returns the full response
            // payload, the same shape as the batch DevicesModify.
            return await Command(new DevicesModifyArguments(dto), parameters).AsMqttResult(delivery => delivery.GetPayload<DevicesModifyResponse>());
        }

        public async Task<MqttResult<DeviceDto>> DeviceUnregister(string id, RequestParameters parameters = null)
        {
            // Returns the first device reported in the unregister reply, or the default when the
            // item list is missing or empty.
            return await Command(new DevicesUnregisterArguments(id), parameters)
                            .AsMqttResult(delivery => delivery.GetPayload<DevicesUnregisterResponse>().Items?.FirstOrDefault());
        }

        public async Task<MqttResult<IList<DeviceDto>>> DevicesUnregister(IEnumerable<string> ids, RequestParameters parameters = null)
        {
            return await Command(new DevicesUnregisterArguments(ids), parameters)
                            .AsMqttResult(delivery => delivery.GetPayload<DevicesUnregisterResponse>().Items.EmptyIfNull());
        }

        public async Task<MqttResult<IList<DeviceDto>>> DevicesDeleteByNodeNames(HashSet<string> nodeNames, RequestParameters parameters = null)
        {
            // The command task is held in a local and converted with AsMqttResult before it is
            // awaited. The node names set is passed to the arguments as given.
            var result = Command(new DevicesDeleteByNodeNamesArguments { NodeNames = nodeNames }, parameters);
            return await result.AsMqttResult(delivery => delivery.GetPayload<DevicesDeleteByNodeNamesResponse>().Items.EmptyIfNull());
        }

        public async Task<MqttResult<IList<DeviceDto>>> DevicesDeleteByNodeName(string nodeName, RequestParameters parameters = null)
        {
            // The single node name is wrapped in a one-element set, so this sends the same request
            // type as DevicesDeleteByNodeNames.
            var result = Command(new DevicesDeleteByNodeNamesArguments { NodeNames = new HashSet<string> { nodeName } }, parameters);
            return await result.AsMqttResult(delivery => delivery.GetPayload<DevicesDeleteByNodeNamesResponse>().Items.EmptyIfNull());
        }
    }
}
