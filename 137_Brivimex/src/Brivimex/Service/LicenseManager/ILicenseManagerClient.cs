/*
 * Declares what a client of the remote license manager offers: subscriptions to license and state
 * changes, and request/reply commands whose tasks yield an MqttResult around the typed reply.
 * Every command also takes optional RequestParameters.
 */
using System.Threading.Tasks;
using Brivimex.Bus.Mqtt;
using Brivimex.License;
using Brivimex.Service.LicenseManager.Commands;
using Brivimex.Service.LicenseManager.States;

namespace Brivimex.Service.LicenseManager;

public interface ILicenseManagerClient : IRemoteEndpoint
{
    IDeliverySubscription<EntityModification<License.License>> LicenseModified { get; }
    IDeliverySubscription<LicenseManagerState> StateReceived { get; }
    IDeliverySubscription<EntityModification<LicenseManagerState>> StateChanged { get; }
    Task<MqttResult<License.License>> LicenseGet(RequestParameters parameters = default);
    Task<MqttResult<EntityModification<License.License>>> LicenseActivate(string serial, LicenseCustomer customer = default, RequestParameters parameters = default);
    Task<MqttResult<EntityModification<License.License>>> LicenseUpdate(RequestParameters parameters = default);
    /// <summary>
    /// The byte arrays chain by type. This method's result fits the request argument of
    /// LicenseSendActivationRequest, whose result fits the response argument of LicenseInstall. The
    /// update-request methods pair up the same way.
    /// </summary>
    Task<MqttResult<byte[]>> LicenseCreateActivationRequest(RequestParameters parameters = default);
    Task<MqttResult<byte[]>> LicenseSendActivationRequest(string serial, byte[] request, LicenseCustomer customer = default, RequestParameters parameters = default);
    Task<MqttResult<byte[]>> LicenseCreateUpdateRequest(RequestParameters parameters = default);
    Task<MqttResult<byte[]>> LicenseSendUpdateRequest(byte[] request, RequestParameters parameters = default);
    Task<MqttResult<EntityModification<License.License>>> LicenseInstall(byte[] response, RequestParameters parameters = default);
}
