/*
 * Wraps one named node's remote API: Get, sent by command name, and Modify, with caller-built
 * arguments, each converted to an MqttResult. Five subscriptions are created in the constructor.
 * Three are typed: state-change events, NodeModifiedEvent, and raw NodeState deliveries taken from
 * the States channel rather than Events. Connected and Disconnected are untyped and select their
 * deliveries from the event stream by name with the ByName filter, so they carry no payload type.
 */
using Microsoft.Extensions.Logging;
using Brivimex.API;
using Brivimex.API.Events;
using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using Brivimex.Service.Hive.Node.Commands;
using Brivimex.Service.Hive.Node.Events;
using Brivimex.Service.Hive.Node.States;

using static Brivimex.Service.DeliveryInvocationFilter;

using System.Threading.Tasks;

namespace Brivimex.Service.Hive.Node
{
    internal class HiveNodeClient
        : RemoteEndpoint, IHiveNodeClient
    {
        /// <summary>
        /// Unlike the manager client, the target needs a name as well as an optional node, and the
        /// base constructor receives "hive_node".
        /// </summary>
        public HiveNodeClient(IServiceContext context, string name, string node = null, ILogger<HiveNodeClient> logger = null)
            : base(context, HiveNodeAPI.Signature.WithNode(node).WithName(name), "hive_node", logger)
        {
            StateChanged = Events.CreateTypedSubscription<StateChangedEvent<NodeState>>();
            StateReceived = States.CreateTypedSubscription<NodeState>();
            Connected = Events.CreateSubscription(new DeliveryHandlerParameters { InvokationFilter = ByName("connected") });
            Disconnected = Events.CreateSubscription(new DeliveryHandlerParameters { InvokationFilter = ByName("disconnected") });
            Modified = Events.CreateTypedSubscription<NodeModifiedEvent>();
        }

        public override IApiEndpointMetadata API => ApiMetadata.FromType<HiveNodeAPI>();

        public IDeliverySubscription<StateChangedEvent<NodeState>> StateChanged { get; }
        public IDeliverySubscription<NodeState> StateReceived { get; }
        public IDeliverySubscription Connected { get; }
        public IDeliverySubscription Disconnected { get; }
        public IDeliverySubscription<NodeModifiedEvent> Modified { get; }

        public Task<MqttResult<NodeGetResponse>> Get(RequestParameters parameters = null) => Command("get", parameters).AsMqttResult<NodeGetResponse>();

        public Task<MqttResult<NodeModifyResponse>> Modify(NodeModifyArguments arguments, RequestParameters parameters = null) => Command(arguments, parameters).AsMqttResult<NodeModifyResponse>();
    }
}
