/*
 * Implements ILicenseManagerClient on top of RemoteEndpoint, bound to the license manager API
 * signature for one node. The constructor wires the event and state subscriptions. Each command
 * method sends a request through base.Command, then uses AsMqttResult to project the reply
 * delivery's payload into the result type. Commands without arguments are sent by name; the others
 * send an arguments object.
 */
#nullable disable

using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Brivimex.API;
using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.License;
using Brivimex.Service.LicenseManager.Commands;
using Brivimex.Service.LicenseManager.States;

namespace Brivimex.Service.LicenseManager;

internal class LicenseManagerClient : RemoteEndpoint, ILicenseManagerClient
{
    /// <summary>
    /// node is applied to the API signature through WithNode, so each instance addresses a single
    /// node.
    /// </summary>
    public LicenseManagerClient(IServiceContext context, string node = default, ILogger<LicenseManagerClient> logger = default) : base(context, LicenseManagerAPI.Signature.WithNode(node), "license_manager", logger)
    {
        // Both event subscriptions read from Events and differ only in their name filter, which
        // picks either LicenseModified or StateChanged deliveries.
        LicenseModified = Events.CreateTypedSubscription(new DeliveryHandlerParameters<EntityModification<License.License>> { InvokationFilter = DeliveryInvocationFilter.ByName(LicenseManagerAPI.Events.LicenseModified) });
        // State snapshots are read from States rather than Events and are not filtered by name.
        StateReceived = States.CreateTypedSubscription<LicenseManagerState>();
        StateChanged = Events.CreateTypedSubscription(new DeliveryHandlerParameters<EntityModification<LicenseManagerState>> { InvokationFilter = DeliveryInvocationFilter.ByName(LicenseManagerAPI.Events.StateChanged) });
    }

    public override IApiEndpointMetadata API => ApiMetadata.FromType<LicenseManagerAPI>();

    /// <summary>
    /// Typed subscriptions to the licence changes and the manager's state, made once in the
    /// constructor.
    /// </summary>
    public IDeliverySubscription<EntityModification<License.License>> LicenseModified { get; }
        
    public IDeliverySubscription<LicenseManagerState> StateReceived { get; }

    public IDeliverySubscription<EntityModification<LicenseManagerState>> StateChanged { get; }

    /// <summary>
    /// The reply is read as LicenseGetResponse, and its Item becomes the result value.
    /// </summary>
    public Task<MqttResult<License.License>> LicenseGet(RequestParameters parameters = default) => base.Command("license_get", parameters).AsMqttResult(delivery => delivery.GetPayload<LicenseGetResponse>().Item);

    public Task<MqttResult<EntityModification<License.License>>> LicenseActivate(string serial, LicenseCustomer customer = default, RequestParameters parameters = default)
    {
        // The arguments object carries serial and customer as given; nothing is checked here, so a
        // null serial is sent as is.
        var bw = base.Command(new LicenseActivateArguments { Serial = serial, Customer = customer }, parameters);
        // The activation response is converted with As into an EntityModification of the license,
        // the same way as in LicenseUpdate and LicenseInstall.
        return bw.AsMqttResult(delivery => delivery.GetPayload<LicenseActivateResponse>().As<EntityModification<License.License>>());
    }
        
    public Task<MqttResult<EntityModification<License.License>>> LicenseUpdate(RequestParameters parameters = default) => base.Command("license_update", parameters).AsMqttResult(delivery => delivery.GetPayload<LicenseUpdateResponse>().As<EntityModification<License.License>>());

    public Task<MqttResult<byte[]>> LicenseCreateActivationRequest(RequestParameters parameters = default) => base.Command("license_create_activation_request", parameters).AsMqttResult(delivery => delivery.GetPayload<LicenseCreateActivationRequestResponse>().Request);
        
    public Task<MqttResult<byte[]>> LicenseSendActivationRequest(string serial, byte[] request, LicenseCustomer customer = default, RequestParameters parameters = default)
    {
        // The request bytes are sent unchanged together with serial and customer; the Response
        // bytes of the reply become the result.
        var bw = base.Command(new LicenseSendActivationRequestArguments { Serial = serial, Request = request, Customer = customer }, parameters);
        return bw.AsMqttResult(delivery => delivery.GetPayload<LicenseSendActivationRequestResponse>().Response);
    }

    public Task<MqttResult<byte[]>> LicenseCreateUpdateRequest(RequestParameters parameters = default) => base.Command("license_create_update_request", parameters).AsMqttResult(delivery => delivery.GetPayload<LicenseCreateUpdateRequestResponse>().Request);
        
    public Task<MqttResult<byte[]>> LicenseSendUpdateRequest(byte[] request, RequestParameters parameters = default)
    {
        var bw = base.Command(new LicenseSendUpdateRequestArguments { Request = request }, parameters);
        return bw.AsMqttResult(delivery => delivery.GetPayload<LicenseSendUpdateRequestResponse>().Response);
    }

    public Task<MqttResult<EntityModification<License.License>>> LicenseInstall(byte[] response, RequestParameters parameters = default)
    {
        // The response bytes travel in LicenseInstallArguments, and the reply is converted into
        // the license modification in the same way as activation.
        var bw = base.Command(new LicenseInstallArguments { Response = response }, parameters);
        return bw.AsMqttResult(delivery => delivery.GetPayload<LicenseInstallResponse>().As<EntityModification<License.License>>());
    }
}
