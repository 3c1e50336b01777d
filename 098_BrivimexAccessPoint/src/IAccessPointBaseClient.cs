/*
 * Declares what every access point client offers beyond the remote endpoint: connection,
 * modification and configuration subscriptions, plus Get, Modify and Reinitialize commands that
 * return MQTT results.
 */
using System.Threading.Tasks;

using Brivimex.Service;
using Brivimex.Bus.Mqtt;

using Brivimex.API.Events;
using Brivimex.AccessPoint.Events;
using Brivimex.AccessPoint.Commands;

namespace Brivimex.AccessPoint;

public interface IAccessPointBaseClient : IRemoteEndpoint
{
    IDeliverySubscription Connected { get; }

    IDeliverySubscription Disconnected { get; }

    IDeliverySubscription<AccessPointModifiedEvent> Modified { get; }

    IDeliverySubscription<ConfigurationChangedEvent> ConfigurationChanged { get; }

    #region Members

    /// <summary>
    /// The arguments may be left out; they only ask for the configuration schema.
    /// </summary>
    Task<MqttResult<AccessPointGetResponse>> Get(AccessPointGetArguments arguments = null, RequestParameters parameters = null);

    /// <summary>
    /// Unlike Get, Modify has no default for its arguments, so callers must supply them.
    /// </summary>
    Task<MqttResult<AccessPointModifyResponse>> Modify(AccessPointModifyArguments arguments, RequestParameters parameters = null);

    Task<MqttResult> Reinitialize(RequestParameters parameters = null);

    #endregion
}
