/*
 * Gives callers a typed proxy for the service control manager endpoint reached over the MQTT bus.
 * The constructor fixes the endpoint signature for one node and creates one typed subscription per
 * manager event, so the subscriptions exist as soon as the object does. The factories initialize
 * the client before handing it out. Each command method passes an argument object or a command
 * name, plus optional request parameters, to the inherited Command call and converts the reply
 * into a typed MqttResult. The two list-based overloads only build argument objects and delegate
 * to their full counterparts.
 */
namespace Brivimex.Service.Scm.Client;

using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Brivimex;
using Brivimex.API;
using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.Service.Scm.Dto;
using Brivimex.Service.Scm.Manager;
using Brivimex.Service.Scm.Manager.Commands;
using Brivimex.Service.Scm.Manager.Events;

internal class ScmClient : RemoteEndpoint, IScmClient
{
    /// <summary>
    /// A null node is passed unchanged to WithNode. The fixed endpoint kind "scm" and the optional
    /// logger go to the base endpoint as given.
    /// </summary>
    public ScmClient(IServiceContext context, string? node = null, ILogger<ScmClient>? logger = null) : base(context, ScmAPI.Signature.WithNode(node), "scm", logger)
    {
        // All seven subscriptions are created here on the inherited Events object. They are
        // get-only properties assigned once, so they stay the same for the client's lifetime.
        ServicesRegistered = Events.CreateTypedSubscription<ServicesRegisteredEvent>();
        ServicesUnregistered = Events.CreateTypedSubscription<ServicesUnregisteredEvent>();
        ServicesModified = Events.CreateTypedSubscription<ServicesModifiedEvent>();
        ServiceInstanceStarted = Events.CreateTypedSubscription<ServiceInstanceStartedEvent>();
        ServiceInstanceCrashed = Events.CreateTypedSubscription<ServiceInstanceCrashedEvent>();
        ServiceInstanceExited = Events.CreateTypedSubscription<ServiceInstanceExitedEvent>();
        ServiceInstanceStopped = Events.CreateTypedSubscription<ServiceInstanceStoppedEvent>();
    }

    /// <summary>
    /// Each read calls ApiMetadata.FromType again; the instance stores nothing.
    /// </summary>
    public override IApiEndpointMetadata API => ApiMetadata.FromType<ScmAPI>();

    #region Events

    public IDeliverySubscription<ServicesRegisteredEvent> ServicesRegistered { get; }
    public IDeliverySubscription<ServicesUnregisteredEvent> ServicesUnregistered { get; }
    public IDeliverySubscription<ServicesModifiedEvent> ServicesModified { get; }
    public IDeliverySubscription<ServiceInstanceStartedEvent> ServiceInstanceStarted { get; }
    public IDeliverySubscription<ServiceInstanceCrashedEvent> ServiceInstanceCrashed { get; }
    public IDeliverySubscription<ServiceInstanceExitedEvent> ServiceInstanceExited { get; }
    public IDeliverySubscription<ServiceInstanceStoppedEvent> ServiceInstanceStopped { get; }

    #endregion Events

    #region Commands

    /// <summary>
    /// Each argument-taking command passes its argument object to Command unchanged and only
    /// chooses the response type that AsMqttResult converts the reply to. Omitted request
    /// parameters go through as null.
    /// </summary>
    public Task<MqttResult<ServicesListResponse>> ServicesList(ServicesListArguments arguments, RequestParameters? parameters = null) => Command(arguments, parameters).AsMqttResult<ServicesListResponse>();
    public Task<MqttResult<ServicesGetResponse>> ServicesGet(ServicesGetArguments arguments, RequestParameters? parameters = null) => Command(arguments, parameters).AsMqttResult<ServicesGetResponse>();

    public Task<MqttResult<ServicesGetByPackagesResponse>> ServicesGetByPackages(ServicesGetByPackagesArguments arguments, RequestParameters? parameters = null) => Command(arguments, parameters).AsMqttResult<ServicesGetByPackagesResponse>();

    public Task<MqttResult<ServicesGetByCategoriesResponse>> ServicesGetByCategories(ServicesGetByCategoriesArguments arguments, RequestParameters? parameters = null) => Command(arguments, parameters).AsMqttResult<ServicesGetByCategoriesResponse>();

    public Task<MqttResult<ServicesGetByCorrelationDataResponse>> ServicesGetByCorrelationData(ServicesGetByCorrelationDataArguments arguments, RequestParameters? parameters = null) => Command(arguments, parameters).AsMqttResult<ServicesGetByCorrelationDataResponse>();

    public Task<MqttResult<ServicesQueryResponse>> ServicesQuery(ServicesQueryArguments arguments, RequestParameters? parameters = null) => Command(arguments, parameters).AsMqttResult<ServicesQueryResponse>();

    /// <summary>
    /// This command has no argument object, so it is named by the string
    /// "packages_get_registerable" instead.
    /// </summary>
    public Task<MqttResult<PackagesGetRegisterableResponse>> PackagesGetRegisterable(RequestParameters? parameters = null) => Command("packages_get_registerable", parameters).AsMqttResult<PackagesGetRegisterableResponse>();

    public Task<MqttResult<ServicesRegisterResponse>> ServicesRegister(ServicesRegisterArguments arguments, RequestParameters? parameters = null) => Command(arguments, parameters).AsMqttResult<ServicesRegisterResponse>();

    public Task<MqttResult<ServicesUnregisterResponse>> ServicesUnregister(ServicesUnregisterArguments arguments, RequestParameters? parameters = null) => Command(arguments, parameters).AsMqttResult<ServicesUnregisterResponse>();

    public Task<MqttResult<ServicesModifyResponse>> ServicesModify(ServicesModifyArguments arguments, RequestParameters? parameters = null) => Command(arguments, parameters).AsMqttResult<ServicesModifyResponse>();

    public Task<MqttResult<ServicesStartResponse>> ServicesStart(ServicesStartArguments arguments, RequestParameters? parameters = null) => Command(arguments, parameters).AsMqttResult<ServicesStartResponse>();

    /// <summary>
    /// Convenience overload that turns each name into one ServiceStartDto with only Name set, so
    /// names ["a", "b"] produce two items. ToList enumerates the sequence once, before the request
    /// is sent, and an empty sequence yields an empty Items list.
    /// </summary>
    public Task<MqttResult<ServicesStartResponse>> ServicesStart(IEnumerable<string> names, RequestParameters? parameters = null) => ServicesStart(new ServicesStartArguments
    {
        Items = names.Select(name => new ServiceStartDto { Name = name }).ToList()
    }, parameters);

    public Task<MqttResult<ServicesStopResponse>> ServicesStop(ServicesStopArguments arguments, RequestParameters? parameters = null) => Command(arguments, parameters).AsMqttResult<ServicesStopResponse>();

    /// <summary>
    /// Copies Name and InstanceID from each NameInstance into its own ServiceStopDto, one item per
    /// input and in input order. It then delegates to the argument-based ServicesStop.
    /// </summary>
    public Task<MqttResult<ServicesStopResponse>> ServicesStop(IEnumerable<NameInstance> names, RequestParameters? parameters = null) => ServicesStop(new ServicesStopArguments
    {
        Items = names.Select(name => new ServiceStopDto { Name = name.Name, InstanceID = name.InstanceID }).ToList()
    }, parameters);

    #endregion Commands
}
