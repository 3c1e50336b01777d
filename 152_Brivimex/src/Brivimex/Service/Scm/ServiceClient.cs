/*
 * Proxies the endpoint of one named managed service over the MQTT bus. The service name is added
 * to the signature as a details part, so clients with different names address different endpoints
 * even on the same node. Like the manager client, it creates its event subscriptions in the
 * constructor and maps each command reply to a typed MqttResult.
 */
namespace Brivimex.Service.Scm;

using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Brivimex;
using Brivimex.API;
using Brivimex.API.Events;
using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.Service.Scm.Service;
using Brivimex.Service.Scm.Service.Commands;
using Brivimex.Service.Scm.Service.Events;

internal class ServiceClient : RemoteEndpoint, IServiceClient
{
    public ServiceClient(IServiceContext context, string name, string? node = null, ILogger<ServiceClient>? logger = null) : base(context, ServiceAPI.Signature.WithNode(node).WithDetailsParts([name]), "service", logger)
    {
        Modified = Events.CreateTypedSubscription<ModifiedEvent>();
        InstanceStarted = Events.CreateTypedSubscription<InstanceStartedEvent>();
        InstanceCrashed = Events.CreateTypedSubscription<InstanceCrashedEvent>();
        InstanceExited = Events.CreateTypedSubscription<InstanceExitedEvent>();
        InstanceStopped = Events.CreateTypedSubscription<InstanceStoppedEvent>();
    }

    public override IApiEndpointMetadata API => ApiMetadata.FromType<ServiceAPI>();

    #region Events

    public IDeliverySubscription<ModifiedEvent> Modified { get; }
    public IDeliverySubscription<InstanceStartedEvent> InstanceStarted { get; }
    public IDeliverySubscription<InstanceCrashedEvent> InstanceCrashed { get; }
    public IDeliverySubscription<InstanceExitedEvent> InstanceExited { get; }
    public IDeliverySubscription<InstanceStoppedEvent> InstanceStopped { get; }

    #endregion Events

    #region Commands

    /// <summary>
    /// Get and InstancesGet carry no argument object, so their commands are named by string; Modify
    /// requires arguments.
    /// </summary>
    public Task<MqttResult<GetResponse>> Get(RequestParameters? parameters = null) => Command("get", parameters).AsMqttResult<GetResponse>();
    public Task<MqttResult<InstancesGetResponse>> InstancesGet(RequestParameters? parameters = null) => Command("instances_get", parameters).AsMqttResult<InstancesGetResponse>();
    public Task<MqttResult<ModifyResponse>> Modify(ModifyArguments arguments, RequestParameters? parameters = null) => Command(arguments, parameters).AsMqttResult<ModifyResponse>();
    /// <summary>
    /// Start and Stop accept null arguments and pass that null straight to Command when called with
    /// no arguments.
    /// </summary>
    public Task<MqttResult<StartResponse>> Start(StartArguments? arguments = null, RequestParameters? parameters = null) => Command(arguments, parameters).AsMqttResult<StartResponse>();
    public Task<MqttResult<StopResponse>> Stop(StopArguments? arguments = null, RequestParameters? parameters = null) => Command(arguments, parameters).AsMqttResult<StopResponse>();

    #endregion Commands
}
