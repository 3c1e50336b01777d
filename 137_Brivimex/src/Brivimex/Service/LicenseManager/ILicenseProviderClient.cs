/*
 * Declares the license operations a license provider client offers: reading the license and
 * checking a set of features or one feature's limit, each resolving to an MqttResult, plus
 * subscriptions to the provider's state.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivimex.Bus.Mqtt;
using Brivimex.License;
using Brivimex.Service.LicenseManager.Commands;
using Brivimex.Service.LicenseManager.States;

namespace Brivimex.Service.LicenseManager
{
    public interface ILicenseProviderClient
    {
        IDeliverySubscription<LicenseProviderState> StateReceived { get; }
        IDeliverySubscription<EntityModification<LicenseProviderState>> StateChanged { get; }
        Task<MqttResult<License.License>> LicenseGet(RequestParameters parameters = default);
        Task<MqttResult> LicenseFeaturesCheck(IEnumerable<LicenseFeatureType> features, RequestParameters parameters = default);
        Task<MqttResult> LicenseFeatureCheckLimit(LicenseFeatureType feature, uint limit, RequestParameters parameters = default);
    }
}
