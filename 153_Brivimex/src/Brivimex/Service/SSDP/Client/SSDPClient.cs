using Microsoft.Extensions.Logging;
using Brivimex.API;
using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using Brivimex.Service.SSDP.Commands;
using Brivimex.Service.SSDP.Events;
using Brivimex.SSDP;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;



namespace Brivimex.Service.SSDP.Client
{
    /// <summary>
    /// Client interface for Brivimex.Service.Ssdp
    /// </summary>
    internal class SSDPClient : RemoteEndpoint, ISSDPClient
    {


        #region Event notifications
        /// <summary>
        /// A null node is passed to WithNode as is; "ssdp" is the endpoint name handed to the base
        /// class.
        /// </summary>
        public SSDPClient(IServiceContext context, string node = null, ILogger<SSDPClient> logger = null) : base(context, SsdpAPI.Signature.WithNode(node), "ssdp", logger)
        {

            // Created once here, so the property always returns the same subscription for the
            // client's lifetime.
            SsdpDevicesModified = Events.CreateTypedSubscription<SsdpDevicesModifiedEvent>();
        }

        public IDeliverySubscription<SsdpDevicesModifiedEvent> SsdpDevicesModified { get; }

        #endregion Event notifications

        #region RPC Methods

        /// <summary>
        /// Inspection method for ``ssdp`` API.
        /// It returns a list of supported events and commands for this service.
        /// </summary>
        /// <returns>The endpoint's API metadata.</returns>
        public override IApiEndpointMetadata API => ApiMetadata.FromType<SsdpAPI>();

        /// <summary>
        /// Perform an ssdp search request.
        /// </summary>
        /// <param name="searchTarget">The searchTarget of the device to search for.</param>
        /// <param name="parameters">Request command parameters.</param>
        /// <returns>Response payload is``ssdp_response``.</returns>
        public Task<MqttResult<SsdpSearchResponse>> SsdpSearch(string searchTarget, RequestParameters parameters = null) {
            // Only the search target is sent; a null target is forwarded unchanged.
            var args = new SsdpSearchArguments { SearchTarget = searchTarget };
            return Command(args, parameters).AsMqttResult<SsdpSearchResponse>();
        }

        /// <summary>
        /// Perform an ssdp search request and store the results as devices in the registry.
        /// </summary>
        /// <param name="searchTarget">The searchTarget of the device to search for.</param>
        /// <param name="parameters">Request command parameters.</param>
        /// <returns>Response payload is``ssdp_response``.</returns>
        public Task<MqttResult<SsdpDevicesSearchResponse>> SsdpDevicesSearch(string searchTarget, RequestParameters parameters = null) {
            // Same arguments as SsdpSearch, but sent as the devices-search command whose results
            // the service stores.
            var args = new SsdpDevicesSearchArguments { SearchTarget = searchTarget };
            return Command(args, parameters).AsMqttResult<SsdpDevicesSearchResponse>();
        }

        /// <summary>
        /// Get list of stored devices.<br />
        /// <i>Command payload is always empty.</i>
        /// </summary>
        /// <param name="parameters">Request command parameters.</param>
        /// <returns>Response payload contains the list of ids.</returns>
        public Task<MqttResult<SsdpDevicesListResponse>> SsdpDevicesList(RequestParameters parameters = null) => Command("ssdp_devices_list", parameters).AsMqttResult<SsdpDevicesListResponse>();

        /// <summary>
        /// Get a batch of  stored devices.
        /// </summary>
        /// <param name="ids">Ids of the stored device to retrieve.</param>
        /// <param name="parameters">Request command parameters.</param>
        /// <returns>Response payload contains one or more entity</returns>
        public Task<MqttResult<SsdpDevicesGetResponse>> SsdpDevicesGet(IEnumerable<string> ids, RequestParameters parameters = null) => Command(new SsdpDevicesGetArguments(ids), parameters).AsMqttResult<SsdpDevicesGetResponse>();

        /// <summary>
        /// Get a single stored device entity.
        /// </summary>
        /// <param name="id">Id of the stored device to retrieve.</param>
        /// <param name="parameters">Request command parameters.</param>
        /// <returns>Response payload is``ssdp_device``.</returns>
        public Task<MqttResult<SsdpDevice>> SsdpDeviceGet(string id, RequestParameters parameters = null) => Command(new SsdpDevicesGetArguments(new[] { id }), parameters).AsMqttResult(delivery => delivery.GetPayload<SsdpDevicesGetResponse>().Items?.FirstOrDefault());

        /// <summary>
        /// Store a batch of device entities, creating new entities or modifying them if they already exist in the collection.
        /// Use this to store a pre-defined device.<br />
        /// </summary>
        /// <param name="items">Devices to store.</param>
        /// <param name="parameters">Request command parameters.</param>
        /// <returns>Response payload contains a modifications list indicating changes</returns>
        public Task<MqttResult<SsdpDevicesSetResponse>> SsdpDevicesSet(IEnumerable<SsdpDevice> items, RequestParameters parameters = null) => Command(new SsdpDevicesSetArguments(items), parameters).AsMqttResult<SsdpDevicesSetResponse>();

        /// <summary>
        /// Store a device entity, creating a new entity or modifying it if it already exist in the collection.
        /// Use this to store a pre-defined device.<br />
        /// </summary>
        /// <param name="item">Device to store.</param>
        /// <param name="parameters">Request command parameters.</param>
        /// <returns>Response payload contains a single modification indicating the change</returns>
        public Task<MqttResult<EntityModification<SsdpDevice>>> SsdpDeviceSet(SsdpDevice item, RequestParameters parameters = null) => Command(new SsdpDevicesSetArguments(new[] { item }), parameters).AsMqttResult(delivery => delivery.GetPayload<SsdpDevicesSetResponse>().Changes?.FirstOrDefault());

        /// <summary>
        /// Delete a batch of devices.
        /// </summary>
        /// <param name="ids">Ids of devices to delete.</param>
        /// <param name="parameters">Request command parameters.</param>
        /// <returns>Response payload contains one or more entities</returns>
        public Task<MqttResult<SsdpDevicesDeleteResponse>> SsdpDevicesDelete(IEnumerable<string> ids, RequestParameters parameters = null) => Command(new SsdpDevicesDeleteArguments(ids), parameters).AsMqttResult<SsdpDevicesDeleteResponse>();

        /// <summary>
        /// Delete a single device.
        /// </summary>
        /// <param name="id">Id of the device to delete.</param>
        /// <param name="parameters">Request command parameters.</param>
        /// <returns>Response payload is``ssdp_device``.</returns>
        public Task<MqttResult<SsdpDevice>> SsdpDeviceDelete(string id, RequestParameters parameters = null) => Command(new SsdpDevicesDeleteArguments(new[] { id }), parameters).AsMqttResult(delivery => delivery.GetPayload<SsdpDevicesDeleteResponse>().Items?.FirstOrDefault());



        #endregion RPC Methods
    }
}
