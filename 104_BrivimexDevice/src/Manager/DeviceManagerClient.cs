/*
 * Client for the remote endpoint that manages the device set. Three typed subscriptions report
 * devices being registered, modified and unregistered. Each request method hands its arguments
 * object and parameters to the inherited Command and types the reply with AsMqttResult.
 * DevicesDiscover differs because it has no arguments object and passes the literal command name
 * "devices_discover" instead. DeviceManagerClientFactory constructs the client and awaits
 * Initialize before returning it.
 */
using Microsoft.Extensions.Logging;
using Brivimex.Bus.Mqtt;
using Brivimex.Device.Dto;
using Brivimex.Device.Manager.Commands;
using Brivimex.Device.Manager.Events;
using Brivimex.Service;
using System.Threading.Tasks;

namespace Brivimex.Device.Manager
{
    /// <summary>
    /// Only DevicesList may be called without arguments. Every other request except DevicesDiscover
    /// passes its arguments object to Command with no separate command name, so that object alone
    /// identifies the request.
    /// </summary>
    public class DeviceManagerClient : RemoteEndpoint, IDeviceManagerClient
    {
        #region Constructors

        /// <summary>
        /// Subscriptions are created in the constructor so they exist before the factory calls
        /// Initialize. Schema and logger go to the base unchanged.
        /// </summary>
        public DeviceManagerClient(IServiceContext context, EndpointSignature signature, string schema = null, ILogger logger = null)
            : base(context, signature, schema, logger)
        {
            // Typed subscriptions: each is chosen by its event class rather than by a name filter.
            DevicesRegistered = Events.CreateTypedSubscription<DevicesRegisteredEvent>();
            DevicesModified = Events.CreateTypedSubscription<DevicesModifiedEvent>();
            // All three subscriptions come from the same inherited Events collection.
            DevicesUnregistered = Events.CreateTypedSubscription<DevicesUnregisteredEvent>();
        }

        #endregion

        #region Implementation of IDeviceManagerClient

        /// <inheritdoc />
        public IDeliverySubscription<DevicesRegisteredEvent> DevicesRegistered { get; }

        /// <inheritdoc />
        public IDeliverySubscription<DevicesModifiedEvent> DevicesModified { get; }

        /// <inheritdoc />
        public IDeliverySubscription<DevicesUnregisteredEvent> DevicesUnregistered { get; }

        /// <inheritdoc />
        public Task<MqttResult<DevicesListResponse>> DevicesList(DevicesListArguments arguments = default, RequestParameters parameters = default) => Command(arguments, parameters).AsMqttResult<DevicesListResponse>();

        /// <inheritdoc />
        public Task<MqttResult<DevicesGetResponse>> DevicesGet(DevicesGetArguments arguments, RequestParameters parameters = default) => Command(arguments, parameters).AsMqttResult<DevicesGetResponse>();

        /// <inheritdoc />
        public Task<MqttResult<DevicesGetByCategoriesResponse>> DevicesGetByCategories(DevicesGetByCategoriesArguments arguments, RequestParameters parameters = default) => Command(arguments, parameters).AsMqttResult<DevicesGetByCategoriesResponse>();

        /// <inheritdoc />
        public Task<MqttResult<DevicesGetByCorrelationDataResponse>> DevicesGetByCorrelationData(DevicesGetByCorrelationDataArguments arguments, RequestParameters parameters = default) => Command(arguments, parameters).AsMqttResult<DevicesGetByCorrelationDataResponse>();

        /// <inheritdoc />
        public Task<MqttResult<DevicesQueryResponse>> DevicesQuery(DevicesQueryArguments arguments, RequestParameters parameters = default) => Command(arguments, parameters).AsMqttResult<DevicesQueryResponse>();

        /// <inheritdoc />
        public Task<MqttResult<DevicesDiscoverResponse>> DevicesDiscover(RequestParameters parameters = default) => Command("devices_discover", parameters).AsMqttResult<DevicesDiscoverResponse>();

        /// <inheritdoc />
        public Task<MqttResult<DevicesRegisterResponse>> DevicesRegister(DevicesRegisterArguments arguments, RequestParameters parameters = default) => Command(arguments, parameters).AsMqttResult<DevicesRegisterResponse>();

        /// <inheritdoc />
        public Task<MqttResult<DevicesModifyResponse>> DevicesModify(DevicesModifyArguments arguments, RequestParameters parameters = default) => Command(arguments, parameters).AsMqttResult<DevicesModifyResponse>();

        /// <inheritdoc />
        public Task<MqttResult<DevicesUnregisterResponse>> DevicesUnregister(DevicesUnregisterArguments arguments, RequestParameters parameters = default) => Command(arguments, parameters).AsMqttResult<DevicesUnregisterResponse>();

        #endregion
    }
}
