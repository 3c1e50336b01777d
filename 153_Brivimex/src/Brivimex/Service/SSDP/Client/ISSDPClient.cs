using Brivimex.Bus.Mqtt;
using Brivimex.Service.SSDP.Commands;
using Brivimex.Service.SSDP.Events;
using Brivimex.SSDP;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivimex.Service.SSDP.Client
{
    /// <summary>
    /// Remote enpoint for the SSDPClient service
    /// </summary>
    public interface ISSDPClient : IRemoteEndpoint
    {
        /// <summary>
        /// Event emitted when the service's devices collection has been modified.
        /// </summary>
        IDeliverySubscription<SsdpDevicesModifiedEvent> SsdpDevicesModified { get; }
              
        /// <summary>
        /// Perform an ssdp search request.
        /// </summary>
        /// <param name="searchTarget">The searchTarget of the device to search for.</param>
        /// <param name="parameters">Request command parameters.</param>
        /// <returns>Response payload is``ssdp_response``.</returns>
        Task<MqttResult<SsdpSearchResponse>> SsdpSearch(string searchTarget, RequestParameters parameters = null);

        /// <summary>
        /// Perform an ssdp search request and store the results as devices in the registry.
        /// </summary>
        /// <param name="searchTarget">The searchTarget of the device to search for.</param>
        /// <param name="parameters">Request command parameters.</param>
        /// <returns>Response payload is``ssdp_response``.</returns>
        Task<MqttResult<SsdpDevicesSearchResponse>> SsdpDevicesSearch(string searchTarget, RequestParameters parameters = null);

        /// <summary>
        /// Get list of stored devices.<br />
        /// <i>Command payload is always empty.</i>
        /// </summary>
        /// <param name="parameters">Request command parameters.</param>
        /// <returns>Response payload contains the list of ids.</returns>
        Task<MqttResult<SsdpDevicesListResponse>> SsdpDevicesList(RequestParameters parameters = null);

        /// <summary>
        /// Get a batch of  stored devices.
        /// </summary>
        /// <param name="ids">Ids of the stored device to retrieve.</param>
        /// <param name="parameters">Request command parameters.</param>
        /// <returns>Response payload contains one or more entity</returns>
        Task<MqttResult<SsdpDevicesGetResponse>> SsdpDevicesGet(IEnumerable<string> ids, RequestParameters parameters = null);
        /// <summary>
        /// Get a single stored device entity.
        /// </summary>
        /// <param name="id">Id of the stored device to retrieve.</param>
        /// <param name="parameters">Request command parameters.</param>
        /// <returns>Response payload is``ssdp_device``.</returns>
        Task<MqttResult<SsdpDevice>> SsdpDeviceGet(string id, RequestParameters parameters = null);

        /// <summary>
        /// Store a batch of device entities, creating new entities or modifying them if they already exist in the collection.
        /// Use this to store a pre-defined device.<br />
        /// </summary>
        /// <param name="items">Devices to store.</param>
        /// <param name="parameters">Request command parameters.</param>
        /// <returns>Response payload contains a modifications list indicating changes</returns>
        Task<MqttResult<SsdpDevicesSetResponse>> SsdpDevicesSet(IEnumerable<SsdpDevice> items, RequestParameters parameters = null);

        /// <summary>
        /// Store a device entity, creating a new entity or modifying it if it already exist in the collection.
        /// Use this to store a pre-defined device.<br />
        /// </summary>
        /// <param name="item">Device to store.</param>
        /// <param name="parameters">Request command parameters.</param>
        /// <returns>Response payload contains a single modification indicating the change</returns>
        Task<MqttResult<EntityModification<SsdpDevice>>> SsdpDeviceSet(SsdpDevice item, RequestParameters parameters = null);

        /// <summary>
        /// Delete a batch of devices.
        /// </summary>
        /// <param name="ids">Ids of devices to delete.</param>
        /// <param name="parameters">Request command parameters.</param>
        /// <returns>Response payload contains one or more entities</returns>
        Task<MqttResult<SsdpDevicesDeleteResponse>> SsdpDevicesDelete(IEnumerable<string> ids, RequestParameters parameters = null);

        /// <summary>
        /// Delete a single device.
        /// </summary>
        /// <param name="id">Id of the device to delete.</param>
        /// <param name="parameters">Request command parameters.</param>
        /// <returns>Response payload is``ssdp_device``.</returns>
        Task<MqttResult<SsdpDevice>> SsdpDeviceDelete(string id, RequestParameters parameters = null);
    }
}
