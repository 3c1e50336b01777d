/*
 * Base client for an access-point endpoint. Its constructor builds four event subscriptions from
 * the inherited Events member. Three methods issue commands through the inherited Command calls,
 * and two of them convert the reply into a typed response. Derived clients pass their own schema
 * to this base and add more subscriptions and commands on top.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Brivimex.AccessPoint.Commands;
using Brivimex.AccessPoint.Events;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;

namespace Brivimex.AccessPoint
{
    internal abstract class AccessPointBaseClient : RemoteEndpoint, IAccessPointBaseClient
    {
        /// <summary>
        /// Silences analyzer rule MA0056 because the constructor body reads the inherited Events
        /// member during construction. The subscriptions therefore exist before the factory awaits
        /// Initialize on the finished object.
        /// </summary>
        [SuppressMessage("Usage", "MA0056:Do not call overridable members in constructor")]
        public AccessPointBaseClient(IServiceContext context, EndpointSignature signature, string schema, ILogger? logger = null)
            : base(context, signature, schema, logger)
        {
            // Connected and Disconnected are untyped subscriptions that differ only in the name
            // given to the invocation filter.
            Connected = Events.CreateSubscription(new DeliveryHandlerParameters()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("connected")
            });

            Disconnected = Events.CreateSubscription(new DeliveryHandlerParameters()
            {
                InvokationFilter = DeliveryInvocationFilter.ByName("disconnected")
            });

            // Unlike the two above, these typed subscriptions are created without
            // DeliveryHandlerParameters, so no name filter is set here.
            Modified = Events.CreateTypedSubscription<AccessPointModifiedEvent>();

            ConfigurationChanged = Events.CreateTypedSubscription<API.Events.ConfigurationChangedEvent>();
        }

        public IDeliverySubscription Connected { get; }

        public IDeliverySubscription Disconnected { get; }

        public IDeliverySubscription<API.Events.ConfigurationChangedEvent> ConfigurationChanged { get; }

        public IDeliverySubscription<AccessPointModifiedEvent> Modified { get; }

        public Task<MqttResult<AccessPointGetResponse>> Get(AccessPointGetArguments? arguments = null, RequestParameters? parameters = null)
        {
            // Arguments may be null; the command is still named by their type.
            return Command<AccessPointGetArguments>(arguments, parameters).AsMqttResult<AccessPointGetResponse>();
        }

        public Task<MqttResult<AccessPointModifyResponse>> Modify(AccessPointModifyArguments arguments, RequestParameters? parameters = null)
        {
            return Command<AccessPointModifyArguments>(arguments, parameters).AsMqttResult<AccessPointModifyResponse>();
        }

        /// <summary>
        /// Uses the string overload of Command and returns the plain MqttResult, with no
        /// AsMqttResult conversion as in Get and Modify.
        /// </summary>
        public Task<MqttResult> Reinitialize(RequestParameters? parameters = null)
        {
            return Command("reinitialize", parameters);
        }
    }
}
