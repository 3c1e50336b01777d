/*
 * Typed client for the logical device manager endpoint. The constructor binds the base endpoint to
 * the LogicalDeviceAPI signature for the given node and opens typed subscriptions for device
 * registration, deletion and modification events. Each command method wraps its arguments with
 * Command, applies the per-call RequestParameters, and turns the reply delivery into an MqttResult
 * by projecting the payload. Single-id overloads keep only the first returned item. Guid overloads
 * forward to the string overloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using Brivimex.Segment.Service.Storage.Dto;
using Brivimex.Segment.Service.Storage.LogicalDevice;
using Brivimex.Segment.Service.Storage.LogicalDevice.Commands;
using Brivimex.Segment.Service.Storage.LogicalDevice.Events;

// ReSharper disable once CheckNamespace
namespace Brivimex.Segment.Service.Storage
{
    public class StorageLogicalDeviceServiceClient : RemoteEndpoint, IStorageLogicalDeviceServiceClient
    {
        /// <summary>
        /// The three subscriptions are created here, so they already exist when the factories call
        /// Initialize right after construction.
        /// </summary>
        public StorageLogicalDeviceServiceClient(IServiceContext context, string node = null, ILogger<IStorageLogicalDeviceServiceClient> logger = null) 
            : base(context, LogicalDeviceAPI.Signature.WithNode(node), "logical_device_manager", logger)
        {
            LogicalDevicesRegistered = Events.CreateTypedSubscription<LogicalDevicesRegisteredEvent>();

            LogicalDevicesUnregistered = Events.CreateTypedSubscription<LogicalDevicesDeletedEvent>();

            LogicalDevicesModified = Events.CreateTypedSubscription<LogicalDevicesModifiedEvent>();
        }

        #region Events

        #region Published

        public IDeliverySubscription<LogicalDevicesRegisteredEvent> LogicalDevicesRegistered { get; }
        /// <summary>
        /// Exposed as "Unregistered" but typed with the deleted-event payload.
        /// </summary>
        public IDeliverySubscription<LogicalDevicesDeletedEvent> LogicalDevicesUnregistered { get; }
        public IDeliverySubscription<LogicalDevicesModifiedEvent> LogicalDevicesModified { get; }

        #endregion
        #endregion

        #region Commands

        #region List

        public async Task<MqttResult<LogicalDevicesListResponse>> List(
            Pagination pagination = null,
            RequestParameters parameters = null)
        {
            // No projection delegate is passed, so the response type comes only from the generic
            // argument.
            var result = Command(new LogicalDevicesListArguments(pagination), parameters);
            return await result.AsMqttResult<LogicalDevicesListResponse>(null);
        }
        #endregion

        #region Get

        /// <summary>
        /// Guid.ToString() gives the hyphenated 36-character form, for example
        /// 3f2504e0-4f89-11d3-9a0c-0305e82c3301, which the string overload then sends.
        /// </summary>
        public async Task<MqttResult<LogicalDeviceDto>> Get(Guid id, RequestParameters parameters = null) 
            => await Get(id.ToString(), parameters); 

        /// <summary>
        /// Each Guid is converted to the same string form as the single-id overload before being
        /// sent as one batched get.
        /// </summary>
        public async Task<MqttResult<global::System.Collections.Generic.IList<LogicalDeviceDto>>> Get(global::System.Collections.Generic.IEnumerable<Guid> ids, RequestParameters parameters = null) 
            => await Get(ids.Select(x => x.ToString()), parameters);

        public async Task<MqttResult<LogicalDeviceDto>> Get(string id, RequestParameters parameters = null)
        {
            var result = Command(new LogicalDevicesGetArguments(id), parameters);
            // A null or empty Items list yields a null value, and when several items come back
            // only the first is kept.
            return await result.AsMqttResult<LogicalDeviceDto>(delivery => delivery.GetPayload<LogicalDevicesGetResponse>().Items?.FirstOrDefault());
        }
        public async Task<MqttResult<global::System.Collections.Generic.IList<LogicalDeviceDto>>> Get(global::System.Collections.Generic.IEnumerable<string> ids, RequestParameters parameters = null)
        {
            var result = Command(new LogicalDevicesGetArguments(ids), parameters);
            // Same request and response type as the single-id overload, but the whole Items list
            // is returned, passed through EmptyIfNull instead of being cut to one item.
            return await result.AsMqttResult(delivery => delivery.GetPayload<LogicalDevicesGetResponse>().Items.EmptyIfNull());
        }
        #endregion

        #region Query

        public async Task<MqttResult<LogicalDevicesQueryResponse>> Query(LogicalDevicesQueryArguments arguments, RequestParameters parameters = null)
        {
            // Caller-built arguments are sent unchanged, and the full response payload is returned
            // rather than a projected item list.
            var result = Command(arguments, parameters);
            return await result.AsMqttResult(delivery => delivery.GetPayload<LogicalDevicesQueryResponse>());
        }
        #endregion

        #region QueryQl

        public async Task<MqttResult<LogicalDevicesQueryQlResponse>> QueryQl(LogicalDevicesQueryQlArguments arguments, RequestParameters parameters = null)
        {
            // Same pattern as Query, using the QL argument and response types.
            var result = Command(arguments, parameters);
            return await result.AsMqttResult(delivery => delivery.GetPayload<LogicalDevicesQueryQlResponse>());
        }
        #endregion

        #region Delete/Unregister

        public async Task<MqttResult<global::System.Collections.Generic.IList<LogicalDeviceDto>>> LogicalDevicesDelete(global::System.Collections.Generic.IEnumerable<string> ids, RequestParameters parameters = null)
        {
            // Batched delete; the value is the list of items reported in the delete response.
            var result = Command(new LogicalDevicesDeleteArguments(ids), parameters);
            return await result.AsMqttResult(delivery => delivery.GetPayload<LogicalDevicesDeleteResponse>().Items.EmptyIfNull());
        }

        public async Task<MqttResult<LogicalDeviceDto>> LogicalDeviceDelete(string id, RequestParameters parameters = null)
        {
            var result = Command(new LogicalDevicesDeleteArguments(id), parameters);
            // Single delete reads the same response and, as with Get, returns the first item or
            // null when none came back.
            return await result.AsMqttResult<LogicalDeviceDto>(delivery => delivery.GetPayload<LogicalDevicesDeleteResponse>().Items?.FirstOrDefault());
        }
        #endregion

        #region LogicalDevicesGetByCorrelationData

        public async Task<MqttResult<global::System.Collections.Generic.IList<LogicalDeviceDto>>> LogicalDevicesGetByCorrelationData(LogicalDevicesGetByCorrelationDataArguments arguments, RequestParameters parameters = null)
        {
            var result = Command(arguments, parameters);
            return await result.AsMqttResult(delivery => delivery.GetPayload<LogicalDevicesDeleteResponse>().Items.EmptyIfNull());
        }
        #endregion

        #region LogicalDevicesOrphanedByNodeName

        public async Task<MqttResult<global::System.Collections.Generic.IList<LogicalDeviceDto>>> LogicalDevicesOrphanedByNodeName(string nodeName, RequestParameters parameters = null)
        {
            // The single name is wrapped in a one-element set so it reuses the multi-name command;
            // a null name is still added, since HashSet accepts one null element.
            var result = Command(new LogicalDevicesOrphanedByNodeNamesArguments{ NodeNames = new global::System.Collections.Generic.HashSet<string> { nodeName } }, parameters);
            return await result.AsMqttResult(delivery => delivery.GetPayload<LogicalDevicesDeleteResponse>().Items.EmptyIfNull());
        }

        public async Task<MqttResult<global::System.Collections.Generic.IList<LogicalDeviceDto>>> LogicalDevicesOrphanedByNodeNames(
            global::System.Collections.Generic.HashSet<string> nodeNames, 
            RequestParameters parameters = null)
        {
            // The caller's set is assigned directly to the arguments rather than copied, and being
            // a HashSet it carries no duplicate names.
            var result = Command(new LogicalDevicesOrphanedByNodeNamesArguments{ NodeNames = nodeNames }, parameters);
            return await result.AsMqttResult(delivery => delivery.GetPayload<LogicalDevicesDeleteResponse>().Items.EmptyIfNull());
        }
        #endregion
        #endregion
    }
}
