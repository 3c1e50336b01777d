/*
 * Client for the access point manager endpoint. The constructor subscribes to registration,
 * modification and unregistration events. Each command sends a typed arguments object and converts
 * the reply into a typed MQTT result. The schema is passed straight through to the base, so the
 * caller decides it.
 */
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Brivimex.Service;
using Brivimex.Bus.Mqtt;
using Brivimex.AccessPoint.Manager.Events;
using Brivimex.AccessPoint.Manager.Commands;

namespace Brivimex.AccessPoint.Manager;

public class AccessPointManagerClient : RemoteEndpoint, IAccessPointManagerClient
{
    /// <summary>
    /// The schema may be null; AccessPointManagerClientFactory passes null here.
    /// </summary>
    public AccessPointManagerClient(IServiceContext context, EndpointSignature signature, string schema, ILogger logger = null)
        : base(context, signature, schema, logger)
    {
        // No delivery parameters are given, so the event type alone separates these three
        // subscriptions; the turnstile client instead filters one shared event type by name.
        AccessPointsRegistered = Events.CreateTypedSubscription<AccessPointsRegisteredEvent>(null);
        AccessPointsModified = Events.CreateTypedSubscription<AccessPointsModifiedEvent>(null);
        AccessPointsUnregistered = Events.CreateTypedSubscription<AccessPointsUnregisteredEvent>(null);
    }

    #region IAccessPointManagerClient Members
    #region Events

    public IDeliverySubscription<AccessPointsRegisteredEvent> AccessPointsRegistered { get; }

    public IDeliverySubscription<AccessPointsModifiedEvent> AccessPointsModified { get; }
    public IDeliverySubscription<AccessPointsUnregisteredEvent> AccessPointsUnregistered { get; }

    #endregion

    #region Commands

    /// <summary>
    /// Commands pass the arguments object itself rather than a command name, and AsMqttResult
    /// converts the task's result into the response type named by each method; the same pattern
    /// repeats for every command below.
    /// </summary>
    public Task<MqttResult<AccessPointsListResponse>> AccessPointsList(AccessPointsListArguments arguments, RequestParameters parameters = null)
       => Command(arguments, parameters).AsMqttResult<AccessPointsListResponse>();

    public Task<MqttResult<AccessPointsGetResponse>> AccessPointsGet(AccessPointsGetArguments arguments, RequestParameters parameters = null)
        => Command(arguments, parameters).AsMqttResult<AccessPointsGetResponse>();

    public Task<MqttResult<AccessPointsGetByCategoriesResponse>> AccessPointsGetByCategories(AccessPointsGetByCategoriesArguments arguments, RequestParameters parameters = null)
        => Command(arguments, parameters).AsMqttResult<AccessPointsGetByCategoriesResponse>();

    public Task<MqttResult<AccessPointsGetByCorrelationDataResponse>> AccessPointsGetByCorrelationData(AccessPointsGetByCorrelationDataArguments arguments, RequestParameters parameters = null)
        => Command(arguments, parameters).AsMqttResult<AccessPointsGetByCorrelationDataResponse>();

    public Task<MqttResult<AccessPointsQueryResponse>> AccessPointsQuery(AccessPointsQueryArguments arguments, RequestParameters parameters = null)
        => Command(arguments, parameters).AsMqttResult<AccessPointsQueryResponse>();

    /// <summary>
    /// Modify and Unregister follow the same shape; their arguments have no default, so callers
    /// must supply them.
    /// </summary>
    public Task<MqttResult<AccessPointsModifyResponse>> AccessPointsModify(AccessPointsModifyArguments arguments, RequestParameters parameters = null)
        => Command(arguments, parameters).AsMqttResult<AccessPointsModifyResponse>();

    public Task<MqttResult<AccessPointsUnregisterResponse>> AccessPointsUnregister(AccessPointsUnregisterArguments arguments, RequestParameters parameters = null)
        => Command(arguments, parameters).AsMqttResult<AccessPointsUnregisterResponse>();

    #endregion
    #endregion
}
