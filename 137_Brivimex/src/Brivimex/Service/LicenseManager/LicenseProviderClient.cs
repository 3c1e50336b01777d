/*
 * Implements the provider client on top of RemoteEndpoint and also serves as an ILicenseProvider.
 * The MqttResult-returning commands send requests to the license provider API. The overloads
 * without RequestParameters call them with null and turn the outcome into a plain license or a
 * bool, so the feature checks report failures as false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Brivimex.API;
using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.License;
using Brivimex.Service.LicenseManager.Commands;
using Brivimex.Service.LicenseManager.States;

namespace Brivimex.Service.LicenseManager;

internal class LicenseProviderClient : RemoteEndpoint, ILicenseProviderClient, ILicenseProvider
{
    public LicenseProviderClient(IServiceContext context, string node = default, ILogger<LicenseProviderClient> logger = default) : base(context, LicenseProviderAPI.Signature.WithNode(node), "license_provider", logger)
    {
        StateReceived = States.CreateTypedSubscription<LicenseProviderState>();
        StateChanged = Events.CreateTypedSubscription(new DeliveryHandlerParameters<EntityModification<LicenseProviderState>> { InvokationFilter = DeliveryInvocationFilter.ByName(LicenseProviderAPI.Events.StateChanged) });
    }

    public override IApiEndpointMetadata API => ApiMetadata.FromType<LicenseProviderAPI>();

    public IDeliverySubscription<LicenseProviderState> StateReceived { get; }
        
    public IDeliverySubscription<EntityModification<LicenseProviderState>> StateChanged { get; }

    public Task<MqttResult<License.License>> LicenseGet(RequestParameters parameters = default) => base.Command("license_get", parameters).AsMqttResult(delivery => delivery.GetPayload<LicenseGetResponse>().Item);

    /// <summary>
    /// Distinct removes duplicates before sending, so [A, A, B] goes out as [A, B]. A null features
    /// sequence makes Distinct throw ArgumentNullException.
    /// </summary>
    public Task<MqttResult> LicenseFeaturesCheck(IEnumerable<LicenseFeatureType> features, RequestParameters parameters = default) => base.Command(new LicenseFeaturesCheckArguments { Features = features.Distinct().ToList() }, parameters);

    public Task<MqttResult> LicenseFeatureCheckLimit(LicenseFeatureType feature, uint limit, RequestParameters parameters = default) => base.Command(new LicenseFeatureCheckLimitArguments { Feature = feature, Limit = limit }, parameters);

    public async Task<License.License> LicenseGet()
    {
        // Passing null selects the MqttResult overload, whose result is unwrapped to the license.
        return await LicenseGet(null).Unwrap();
    }

    public async Task<bool> LicenseFeaturesCheck(IEnumerable<LicenseFeatureType> features)
    {
        try
        {
            // Any exception from sending or from ThrowIfNotOk is mapped to false by the catches
            // below. A null features sequence also ends up here: Distinct throws inside the try,
            // so the error is logged and false is returned.
            await LicenseFeaturesCheck(features, null).ThrowIfNotOk();
            return true;
        }
        catch (UnauthorizedAccessException)
        {
            // UnauthorizedAccessException counts as a plain denial and is not logged.
            return false;
        }
        catch (Exception e)
        {
            Logger?.LogError(e, "unexpected error checking license feature");
            return false;
        }
    }

    public async Task<bool> LicenseFeatureCheckLimit(LicenseFeatureType feature, uint limit)
    {
        try
        {
            await LicenseFeatureCheckLimit(feature, limit, null).ThrowIfNotOk();
            return true;
        }
        catch (UnauthorizedAccessException)
        {
            return false;
        }
        catch (Exception e)
        {
            Logger?.LogError(e, "unexpected error checking license feature limit");
            return false;
        }
    }
}
