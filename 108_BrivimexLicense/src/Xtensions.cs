/*
 * Adds convenience calls to any license provider: single-feature forms wrap the type in a
 * one-element array for the batch check, and the throwing form turns a failed check into a
 * SecurityException listing the required features as JSON.
 */
using System.Collections.Generic;
using System.Security;
using System.Threading.Tasks;

namespace Brivimex.License
{

public static class Xtensions
{

  public static Task<bool> LicenseFeatureCheck(this ILicenseProvider @this, LicenseFeatureType feature) =>
    @this.LicenseFeaturesCheck(new LicenseFeatureType[] { feature });

  public static async Task LicenseFeaturesCheckAndThrow(this ILicenseProvider @this, IEnumerable<LicenseFeatureType> features)
  {
    if ((await @this.LicenseFeaturesCheck(features).IsFalse())) throw new SecurityException($"license features check failed with required {System.Json.Serialization.Xtensions.ToJsonString(features)}");
  }

  public static Task LicenseFeatureCheckAndThrow(this ILicenseProvider @this, LicenseFeatureType feature) =>
    @this.LicenseFeaturesCheckAndThrow(new LicenseFeatureType[] { feature });

}

}
