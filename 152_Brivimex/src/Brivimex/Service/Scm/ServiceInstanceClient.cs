/*
 * Proxies a single service instance, addressed by the NameInstance that WithName puts on the
 * signature.
 */
namespace Brivimex.Service.Scm;

using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Brivimex;
using Brivimex.API;
using Brivimex.API.Events;
using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.Service.Scm.ServiceInstance;
using Brivimex.Service.Scm.ServiceInstance.States;

internal class ServiceInstanceClient : RemoteEndpoint, IServiceInstanceClient
{
    public ServiceInstanceClient(IServiceContext context, NameInstance instanceName, string? node = default, ILogger<ServiceInstanceClient>? logger = default) : base(context, ServiceInstanceAPI.Signature.WithNode(node).WithName(instanceName), "service_instance", logger)
    {
        StateChanged = Events.CreateTypedSubscription<StateChangedEvent<ServiceInstanceState?>>();
        // StateReceived comes from the inherited States collection rather than Events, so it
        // delivers ServiceInstanceState values directly. StateChanged delivers them wrapped in a
        // StateChangedEvent, and both allow null states.
        StateReceived = States.CreateTypedSubscription<ServiceInstanceState?>();
    }

    public override IApiEndpointMetadata API => ApiMetadata.FromType<ServiceInstanceAPI>();

    #region Events

    public IDeliverySubscription<StateChangedEvent<ServiceInstanceState?>> StateChanged { get; }
    public IDeliverySubscription<ServiceInstanceState?> StateReceived { get; }

    #endregion Events

    #region Commands

    /// <summary>
    /// Returns the untyped MqttResult from Command with no AsMqttResult conversion, so callers get
    /// no typed response body.
    /// </summary>
    public Task<MqttResult> Stop(RequestParameters? parameters = null) => Command("stop", parameters);

    #endregion Commands
}
