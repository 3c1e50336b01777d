/*
 * Asynchronous contract for fetching a license and for checking whether features are granted or
 * whether a value fits a feature's limit.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivimex.License
{
    public interface ILicenseProvider
    {
        Task<License> LicenseGet();

        Task<bool> LicenseFeaturesCheck(IEnumerable<LicenseFeatureType> features);

        Task<bool> LicenseFeatureCheckLimit(LicenseFeatureType feature, uint value);
    }
}
