/*
 * Wraps one remote device endpoint: the constructor creates four subscriptions on the inherited
 * Events collection, two picked by event name and two by event type. Get and Modify hand their
 * arguments to the inherited Command and turn the reply into a typed MqttResult.
 * DeviceClientFactory builds instances and awaits Initialize before giving them out.
 */
using Microsoft.Extensions.Logging;
using Brivimex.API.Commands;
using Brivimex.API.Events;
using Brivimex.Bus.Mqtt;
using Brivimex.Device.Commands;
using Brivimex.Device.Events;
using Brivimex.Service;
using System.Threading.Tasks;

namespace Brivimex.Device
{
    /// <summary>
    /// Events, Command and Initialize used in this class come from RemoteEndpoint.
    /// </summary>
    public class DeviceClient : RemoteEndpoint, IDeviceClient
    {
        #region Constructors

        /// <summary>
        /// Schema and logger go to the base unchanged, and the subscriptions are created here,
        /// before the factory's Initialize call.
        /// </summary>
        public DeviceClient(IServiceContext context, EndpointSignature signature, string schema = null, ILogger logger = null)
            : base(context, signature, schema, logger)
        {
            // Connected and Disconnected are untyped and selected only by the name filter, while
            // Modified and ConfigurationChanged below are selected by their event class.
            Connected = Events.CreateSubscription(new DeliveryHandlerParameters { InvokationFilter = DeliveryInvocationFilter.ByName("connected") });
            Disconnected = Events.CreateSubscription(new DeliveryHandlerParameters { InvokationFilter = DeliveryInvocationFilter.ByName("disconnected") });
            Modified = Events.CreateTypedSubscription<DeviceModifiedEvent>();
            ConfigurationChanged = Events.CreateTypedSubscription<ConfigurationChangedEvent>();
        }

        #endregion

        #region Implementation of IDeviceClient

        /// <inheritdoc />
        public IDeliverySubscription Connected { get; }

        /// <inheritdoc />
        public IDeliverySubscription Disconnected { get; }

        /// <inheritdoc />
        public IDeliverySubscription<DeviceModifiedEvent> Modified { get; }

        /// <inheritdoc />
        public IDeliverySubscription<ConfigurationChangedEvent> ConfigurationChanged { get; }

        /// <inheritdoc />
        public Task<MqttResult<DeviceGetResponse>> Get(DeviceGetArguments arguments = default, RequestParameters parameters = default) => Command(arguments, parameters).AsMqttResult<DeviceGetResponse>();

        /// <inheritdoc />
        public Task<MqttResult<DeviceModifyResponse>> Modify(DeviceModifyArguments arguments, RequestParameters parameters = default) => Command(arguments, parameters).AsMqttResult<DeviceModifyResponse>();

        #endregion
    }
}
