/*
 * Declares the client contract for logical devices held by the storage service: three event
 * subscriptions, plus request calls that each return a Task of MqttResult and take an optional
 * RequestParameters defaulting to null. Unlike the other three storage clients in this set, this
 * interface does not derive from IRemoteEndpoint.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Brivimex.Bus.Mqtt;
using Brivimex.Segment.Service.Storage.Dto;
using Brivimex.Segment.Service.Storage.LogicalDevice.Commands;
using Brivimex.Service;
using IdentifierFilter = Brivimex.Segment.Service.Storage.Identifier.Filters.IdentifierFilter;
using TaskEx = System.Threading.Tasks.Task;

namespace Brivimex.Segment.Service.Storage
{
    public interface IStorageLogicalDeviceServiceClient
    {
        IDeliverySubscription<LogicalDevice.Events.LogicalDevicesRegisteredEvent> LogicalDevicesRegistered {get;}
        /// <summary>
        /// The LogicalDevicesUnregistered property is typed with LogicalDevicesDeletedEvent, a name
        /// that matches the delete calls rather than an unregister call.
        /// </summary>
        IDeliverySubscription<LogicalDevice.Events.LogicalDevicesDeletedEvent> LogicalDevicesUnregistered {get;}
        IDeliverySubscription<LogicalDevice.Events.LogicalDevicesModifiedEvent> LogicalDevicesModified {get;}

        Task<MqttResult<LogicalDevicesListResponse>> List(Pagination pagination = null, RequestParameters parameters = null);

        Task<MqttResult<LogicalDeviceDto>> Get(Guid id, RequestParameters parameters = null);

        Task<MqttResult<IList<LogicalDeviceDto>>> Get(IEnumerable<Guid> controllersIds, RequestParameters parameters = null);

        Task<MqttResult<LogicalDeviceDto>> Get(string id, RequestParameters parameters = null);

        Task<MqttResult<IList<LogicalDeviceDto>>> Get(IEnumerable<string> controllersIds, RequestParameters parameters = null);

        Task<MqttResult<LogicalDevicesQueryResponse>> Query(LogicalDevicesQueryArguments arguments, RequestParameters parameters = null);

        Task<MqttResult<LogicalDevicesQueryQlResponse>> QueryQl(LogicalDevicesQueryQlArguments arguments, RequestParameters parameters = null);

        Task<MqttResult<IList<LogicalDeviceDto>>> LogicalDevicesDelete(IEnumerable<string> ids, RequestParameters parameters = null);

        Task<MqttResult<LogicalDeviceDto>> LogicalDeviceDelete(string id, RequestParameters parameters = null);

        /// <summary>
        /// The correlation lookup takes one arguments object and is typed to return a list of
        /// LogicalDeviceDto.
        /// </summary>
        Task<MqttResult<IList<LogicalDeviceDto>>> LogicalDevicesGetByCorrelationData(LogicalDevicesGetByCorrelationDataArguments arguments, RequestParameters parameters = null);

        Task<MqttResult<IList<LogicalDeviceDto>>> LogicalDevicesOrphanedByNodeName(string nodeName, RequestParameters parameters = null);

        /// <summary>
        /// Node names arrive as a HashSet, so duplicates collapse before the call, and both orphan
        /// lookups return a list.
        /// </summary>
        Task<MqttResult<IList<LogicalDeviceDto>>> LogicalDevicesOrphanedByNodeNames(HashSet<string> nodeNames, RequestParameters parameters = null);
    }
}
