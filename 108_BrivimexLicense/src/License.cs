/*
 * Describes a product license read from JSON and answers whether it grants a feature or stays
 * within a quantity limit. A lazily built catalog of known features seeds a built-in free license,
 * whose features are clones of the catalog entries with free-tier values. FeatureCheck and
 * FeatureCheckLimit look a feature up by type through FeatureGet and decide by the feature's mode.
 * A paid license marked expired hands both checks to the free license instead. Equality compares
 * every field, with features matched regardless of their order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Newtonsoft.Json;
using NodaTime;

namespace Brivimex.License
{
  
public class License : IEquatable<License>
{

/// <summary>Free license indicator</summary>
public const uint FreeID = 0;

[JsonProperty(PropertyName = "id")]
[JsonRequired]
public uint ID { get; set; }

[JsonProperty(PropertyName = "current_update")]
public long CurrentUpdate { get; set; }

[JsonProperty(PropertyName = "activated_at")]
public LocalDateTime? ActivatedAt { get; set; }

[JsonProperty(PropertyName = "is_expired")]
public bool IsExpired { get; set; }

[JsonProperty(PropertyName = "title")]
public string? Title { get; set; }

[JsonProperty(PropertyName = "customer")]
public LicenseCustomer? Customer { get; set; }

[JsonProperty(PropertyName = "dongle")]
public LicenseDongle? Dongle { get; set; }

/// <summary>
/// Starts as an empty list so features can be added to a newly built license at once, as the free
/// license below does.
/// </summary>
[JsonProperty(PropertyName = "features")]
public List<LicenseFeature> Features { get; set; } = new List<LicenseFeature>();

/// <summary>
/// Catalog of every feature type the code knows, each with its mode and localized title and an ID
/// taken from the type itself. The two Expiration features get an infinite validity, and no entry
/// sets IsAvailable or Value. PublicationOnly lets concurrent first readers each run the factory,
/// but only one list is kept and returned to all of them.
/// </summary>
private static Lazy<List<LicenseFeature>> _knownFeatures = new Lazy<List<LicenseFeature>>(() => new List<LicenseFeature>()
{
  new LicenseFeature { ID = LicenseFeatureType.Validity.ToUInt(), Type = LicenseFeatureType.Validity, Mode = LicenseFeatureModeType.Expiration, Title = LicenseFeatureType.Validity.TitleAvailableCulturesGet(), Validity = LocalDateTimeInterval.Infinite },
  new LicenseFeature { ID = LicenseFeatureType.PremiumSLA.ToUInt(), Type = LicenseFeatureType.PremiumSLA, Mode = LicenseFeatureModeType.Expiration, Title = LicenseFeatureType.PremiumSLA.TitleAvailableCulturesGet(), Validity = LocalDateTimeInterval.Infinite },
  new LicenseFeature { ID = LicenseFeatureType.SystemUpdatesUpToVersion.ToUInt(), Type = LicenseFeatureType.SystemUpdatesUpToVersion, Mode = LicenseFeatureModeType.ScalarValue, Title = LicenseFeatureType.SystemUpdatesUpToVersion.TitleAvailableCulturesGet() },
  new LicenseFeature { ID = LicenseFeatureType.RestAPI.ToUInt(), Type = LicenseFeatureType.RestAPI, Mode = LicenseFeatureModeType.Availability, Title = LicenseFeatureType.RestAPI.TitleAvailableCulturesGet() },
  new LicenseFeature { ID = LicenseFeatureType.GraphPlan.ToUInt(), Type = LicenseFeatureType.GraphPlan, Mode = LicenseFeatureModeType.Availability, Title = LicenseFeatureType.GraphPlan.TitleAvailableCulturesGet() },
  new LicenseFeature { ID = LicenseFeatureType.PhotoVerification.ToUInt(), Type = LicenseFeatureType.PhotoVerification, Mode = LicenseFeatureModeType.Availability, Title = LicenseFeatureType.PhotoVerification.TitleAvailableCulturesGet() },
  new LicenseFeature { ID = LicenseFeatureType.WorktimeReports.ToUInt(), Type = LicenseFeatureType.WorktimeReports, Mode = LicenseFeatureModeType.Availability, Title = LicenseFeatureType.WorktimeReports.TitleAvailableCulturesGet() },
  new LicenseFeature { ID = LicenseFeatureType.VisitorControl.ToUInt(), Type = LicenseFeatureType.VisitorControl, Mode = LicenseFeatureModeType.Availability, Title = LicenseFeatureType.VisitorControl.TitleAvailableCulturesGet() },
  new LicenseFeature { ID = LicenseFeatureType.SubjectsLimit.ToUInt(), Type = LicenseFeatureType.SubjectsLimit, Mode = LicenseFeatureModeType.QuantityLimit, Title = LicenseFeatureType.SubjectsLimit.TitleAvailableCulturesGet() },
  new LicenseFeature { ID = LicenseFeatureType.OperatorsConcurrentLimit.ToUInt(), Type = LicenseFeatureType.OperatorsConcurrentLimit, Mode = LicenseFeatureModeType.QuantityLimit, Title = LicenseFeatureType.OperatorsConcurrentLimit.TitleAvailableCulturesGet() },
  new LicenseFeature { ID = LicenseFeatureType.AccessPointsLimit.ToUInt(), Type = LicenseFeatureType.AccessPointsLimit, Mode = LicenseFeatureModeType.QuantityLimit, Title = LicenseFeatureType.AccessPointsLimit.TitleAvailableCulturesGet() },
  new LicenseFeature { ID = LicenseFeatureType.MobileTerminalsLimit.ToUInt(), Type = LicenseFeatureType.MobileTerminalsLimit, Mode = LicenseFeatureModeType.QuantityLimit, Title = LicenseFeatureType.MobileTerminalsLimit.TitleAvailableCulturesGet() },
  new LicenseFeature { ID = LicenseFeatureType.IntegratedIdentificationDevicesLimit.ToUInt(), Type = LicenseFeatureType.IntegratedIdentificationDevicesLimit, Mode = LicenseFeatureModeType.QuantityLimit, Title = LicenseFeatureType.IntegratedIdentificationDevicesLimit.TitleAvailableCulturesGet() },
  new LicenseFeature { ID = LicenseFeatureType.IntegratedVerificationDevicesLimit.ToUInt(), Type = LicenseFeatureType.IntegratedVerificationDevicesLimit, Mode = LicenseFeatureModeType.QuantityLimit, Title = LicenseFeatureType.IntegratedVerificationDevicesLimit.TitleAvailableCulturesGet() },
}, LazyThreadSafetyMode.PublicationOnly);
public static IReadOnlyList<LicenseFeature> KnownFeatures => _knownFeatures.Value;

/// <summary>
/// Built on first use of Free; reading KnownFeatures inside the factory also creates the catalog if
/// it does not exist yet.
/// </summary>
private static Lazy<License> _licenseFree = new Lazy<License>(() =>
{
  var featureFree = new License
  {
    ID = FreeID,
    Title = "BrivimexNEXT free",
  };
  foreach (var knownFeature in KnownFeatures)
  {
    // Cloning keeps the free-tier edits below off the shared catalog entries.
    var feature = knownFeature.Clone();
    switch (feature.Type)
    {
      // With no validity, PremiumSLA's IsExpired reads true in the free license.
      case LicenseFeatureType.PremiumSLA:
        feature.Validity = null;
        break;
      // These limits drop to zero, so a FeatureCheckLimit call against them with any limit above
      // zero fails the value comparison.
      case LicenseFeatureType.SubjectsLimit:
      case LicenseFeatureType.AccessPointsLimit:
      case LicenseFeatureType.MobileTerminalsLimit:
      case LicenseFeatureType.IntegratedIdentificationDevicesLimit:
      case LicenseFeatureType.IntegratedVerificationDevicesLimit:
        feature.Value = 0u;
        break;
      // One concurrent operator is allowed: limit 1 passes the comparison (1 >= 1), limit 2 does
      // not.
      case LicenseFeatureType.OperatorsConcurrentLimit:
        feature.Value = 1;
        break;
    }
    featureFree.Features.Add(feature);
  }
  return featureFree;
}, LazyThreadSafetyMode.PublicationOnly);
public static License Free => _licenseFree.Value;

/// <summary>
/// Left out of JSON because it is derived from ID alone.
/// </summary>
[JsonIgnore]
public bool IsFree => ID == FreeID;

  #region IEquatable
  /// <summary>
  /// A null other gives false, and the same instance gives true without comparing any fields.
  /// </summary>
  public bool Equals(License? other)
  {
    if (other.IsNull()) return false;
    if (ReferenceEquals(this, other)) return true;
    // Features are sorted by ID on both sides before SequenceEqual, so two licenses listing the
    // same features in a different order are equal; each pair is compared with
    // LicenseFeature.Equals.
    return
      ID == other.ID &&
      CurrentUpdate == other.CurrentUpdate &&
      ActivatedAt == other.ActivatedAt &&
      IsExpired == other.IsExpired &&
      Title == other.Title &&
      Equals(Customer, other.Customer) &&
      Equals(Dongle, other.Dongle) &&
      Features.EmptyIfNull().OrderBy(feature => feature.ID).SequenceEqual(other.Features.EmptyIfNull().OrderBy(feature => feature.ID));
  }
  /// <summary>
  /// Any object that is not a License, null included, yields false before the typed overload runs.
  /// </summary>
  public override bool Equals(object? obj)
  {
    var p = obj as License;
    return (p != null) && Equals(p);
  }
  public override int GetHashCode()
  {
    return
    (
      ID,
      CurrentUpdate,
      ActivatedAt,
      IsExpired,
      Title,
      Customer,
      Dongle,
      Features
    ).GetHashCodeStable();
  }
  #endregion IEquatable

/// <summary>
/// Returns the first feature of the given type, so with duplicates the earlier one wins; gives null
/// when none matches or when Features is null.
/// </summary>
public LicenseFeature? FeatureGet(LicenseFeatureType featureType) => this.Features?.FirstOrDefault(feature => feature.Type == featureType);

/// <summary>Проверка доступности возможности в лицензии</summary>
public bool FeatureCheck(LicenseFeatureType featureType)
{
  // A paid license marked expired is judged as if it were the free one; the IsFree test also keeps
  // Free from calling itself here.
  if ((IsFree.IsFalse() && IsExpired)) return Free.FeatureCheck(featureType);

  var feature = FeatureGet(featureType);
  if (feature.IsNull()) return false;
  // Availability mode needs IsAvailable to be true; Expiration mode passes when IsAvailable reads
  // false or IsExpired reads false; ScalarValue and QuantityLimit features pass whenever present.
  return feature.Mode switch
  {
    LicenseFeatureModeType.Availability => feature.IsAvailable.IsTrue(),
    LicenseFeatureModeType.Expiration => (feature.IsAvailable.IsFalse() || feature.IsExpired.IsFalse()),
    _ => true,
  };
}

/// <summary>
/// Проверка лимитированности возможности в лицензии
/// </summary>
public bool FeatureCheckLimit(LicenseFeatureType featureType, uint limit)
{
  // Same fallback as FeatureCheck: an expired paid license is measured against the free license's
  // limits.
  if ((IsFree.IsFalse() && IsExpired)) return Free.FeatureCheckLimit(featureType, limit);

  var feature = FeatureGet(featureType);
  if (feature.IsNull()) return false;
  // For ScalarValue and QuantityLimit a missing Value counts as uint.MaxValue, meaning no limit:
  // Value 10 passes limit 10 and fails limit 11, and null passes any limit. Availability and
  // Expiration ignore limit and behave as in FeatureCheck.
  return feature.Mode switch
  {
    LicenseFeatureModeType.Availability => feature.IsAvailable.IsTrue(),
    LicenseFeatureModeType.Expiration => (feature.IsAvailable.IsFalse() || feature.IsExpired.IsFalse()),
    _ => feature.IsAvailable.IsFalse() || (feature.Value ?? uint.MaxValue) >= limit,
  };
}
}

}
