/*
 * Checks how a license grants features. Paid builds a license with two availability flags and two
 * quantity limits, one of them without a value. FeatureCheck and FeatureCheckLimit are then asked
 * about features the license holds, lacks, or that it grants only once expired.
 */
using Xunit;

namespace Brivimex.License.Tests;

public class LicenseTests
{
    /// <summary>
    /// expired sets IsExpired; everything else stays the same, so each test changes only that one
    /// flag.
    /// </summary>
    private static License Paid(bool expired) => new()
    {
        ID = 7,
        IsExpired = expired,
        Features =
        [
            new LicenseFeature { Type = LicenseFeatureType.RestAPI, Mode = LicenseFeatureModeType.Availability, IsAvailable = true },
            new LicenseFeature { Type = LicenseFeatureType.VisitorControl, Mode = LicenseFeatureModeType.Availability, IsAvailable = false },
            new LicenseFeature { Type = LicenseFeatureType.AccessPointsLimit, Mode = LicenseFeatureModeType.QuantityLimit, Value = 5 },
            new LicenseFeature { Type = LicenseFeatureType.SubjectsLimit, Mode = LicenseFeatureModeType.QuantityLimit },
        ]
    };

    [Theory]
    [InlineData(LicenseFeatureType.RestAPI, true)]
    [InlineData(LicenseFeatureType.VisitorControl, false)]
    [InlineData(LicenseFeatureType.GraphPlan, false)]
    public void FeatureIsGrantedOnlyWhenTheLicenceHoldsIt(LicenseFeatureType feature, bool granted)
        => Assert.Equal(granted, Paid(false).FeatureCheck(feature));

    [Theory]
    [InlineData(LicenseFeatureType.AccessPointsLimit, 5u, true)]
    [InlineData(LicenseFeatureType.AccessPointsLimit, 6u, false)]
    [InlineData(LicenseFeatureType.SubjectsLimit, 100000u, true)]
    public void LimitHoldsUpToTheLicencedValue(LicenseFeatureType feature, uint limit, bool granted)
        => Assert.Equal(granted, Paid(false).FeatureCheckLimit(feature, limit));

    [Fact]
    public void ExpiredLicenceFallsBackToTheFreeOne()
    {
        // Once expired, RestAPI is refused although the license lists it, and the access-point
        // limit refuses even 1.
        Assert.False(Paid(true).FeatureCheck(LicenseFeatureType.RestAPI));
        Assert.False(Paid(true).FeatureCheckLimit(LicenseFeatureType.AccessPointsLimit, 1));
        // OperatorsConcurrentLimit is never listed by Paid, yet the expired license grants 1 of
        // it.
        Assert.True(Paid(true).FeatureCheckLimit(LicenseFeatureType.OperatorsConcurrentLimit, 1));
    }
}
