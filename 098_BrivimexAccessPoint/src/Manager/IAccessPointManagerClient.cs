/*
 * Declares the client for the access point manager, which extends IRemoteEndpoint rather than the
 * per-device base client. It exposes registration-change streams and request methods, each taking
 * a typed arguments object and returning an MqttResult that wraps the matching response type.
 */
using System.Threading.Tasks;
using Brivimex.AccessPoint.Manager.Commands;
using Brivimex.AccessPoint.Manager.Events;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;

namespace Brivimex.AccessPoint.Manager;

public interface IAccessPointManagerClient : IRemoteEndpoint
{
    /// <summary>
    /// Registered, modified and unregistered notices each have their own payload type, so a
    /// subscriber mirroring the set of access points listens to all three.
    /// </summary>
    IDeliverySubscription<AccessPointsRegisteredEvent> AccessPointsRegistered { get; }

    IDeliverySubscription<AccessPointsModifiedEvent> AccessPointsModified { get; }

    IDeliverySubscription<AccessPointsUnregisteredEvent> AccessPointsUnregistered { get; }
    
    /// <summary>
    /// Arguments are required here while RequestParameters stays optional, and each method pairs an
    /// Arguments type with a Response type of the same prefix.
    /// </summary>
    Task<MqttResult<AccessPointsListResponse>> AccessPointsList(AccessPointsListArguments arguments, RequestParameters? parameters = null);
    
    Task<MqttResult<AccessPointsGetResponse>> AccessPointsGet(AccessPointsGetArguments arguments, RequestParameters? parameters = null);
    
    Task<MqttResult<AccessPointsGetByCategoriesResponse>> AccessPointsGetByCategories(AccessPointsGetByCategoriesArguments arguments, RequestParameters? parameters = null);

    Task<MqttResult<AccessPointsGetByCorrelationDataResponse>> AccessPointsGetByCorrelationData(AccessPointsGetByCorrelationDataArguments arguments, RequestParameters? parameters = null);
    
    Task<MqttResult<AccessPointsQueryResponse>> AccessPointsQuery(AccessPointsQueryArguments arguments, RequestParameters? parameters = null);
    
    Task<MqttResult<AccessPointsModifyResponse>> AccessPointsModify(AccessPointsModifyArguments arguments, RequestParameters? parameters = null);
    
    Task<MqttResult<AccessPointsUnregisterResponse>> AccessPointsUnregister(AccessPointsUnregisterArguments arguments, RequestParameters? parameters = null);
}
