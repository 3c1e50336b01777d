/*
 * Describes one licensed capability: its type, its mode, and the raw data that mode reads, namely
 * IsAvailable, Validity or Value. From those it derives IsExpired, ResolvedValue and a localized
 * DisplayValue, all written to JSON next to the raw fields. License.FeatureCheck and
 * FeatureCheckLimit read these fields by mode, and the free license is assembled from Clone
 * copies.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NodaTime;

using ResourceLookup = System.Resources.ResourceLookup;

namespace Brivimex.License
{

public class LicenseFeature : IEquatable<LicenseFeature>, ICloneable
{
[JsonProperty(PropertyName = "id")]
[JsonRequired]
public uint ID { get; set; }

[JsonProperty(PropertyName = "type")]
[JsonRequired]
public LicenseFeatureType Type { get; set; }

[JsonProperty(PropertyName = "mode")]
[JsonRequired]
public LicenseFeatureModeType Mode { get; set; }

[JsonProperty(PropertyName = "title")]
[JsonRequired]
public LocalizedString Title { get; set; }

[JsonProperty(PropertyName = "is_available")]
public bool? IsAvailable { get; set; }

[JsonProperty(PropertyName = "validity")]
public LocalDateTimeInterval? Validity { get; set; }

/// <summary>
/// Only Expiration mode gets a value; every other mode gives null. A missing validity counts as
/// expired; otherwise the interval is tested against the local clock at the moment of reading, so
/// two reads can differ.
/// </summary>
[JsonProperty(PropertyName = "is_expired")]
public bool? IsExpired =>
  Mode switch
  {
    LicenseFeatureModeType.Expiration => (Validity.IsNull() || (Validity.Value.Contains(DateTime.Now.ToNodaLocalDateTime()).IsFalse())),
    _ => null,
  };

[JsonProperty(PropertyName = "value")]
public uint? Value { get; set; }

/// <summary>
/// Collapses the mode's data into one JSON token: the number for ScalarValue and QuantityLimit,
/// true or false for Availability, the interval's text for Expiration. An unknown mode throws, so
/// serializing such a feature throws too.
/// </summary>
[JsonProperty(PropertyName = "resolved_value")]
public JToken? ResolvedValue =>
  Mode switch
  {
    LicenseFeatureModeType.ScalarValue => Value,
    LicenseFeatureModeType.QuantityLimit => Value,
    LicenseFeatureModeType.Availability => IsAvailable.IsTrue(),
    LicenseFeatureModeType.Expiration => Validity?.ToString(),
    _ => throw new NotSupportedException("undefined mode"),
  };

/// <summary>
/// Builds text for each available culture: ScalarValue and QuantityLimit show the number, a missing
/// one shown as unavailable or unlimited respectively; Availability shows yes or no.
/// </summary>
[JsonProperty(PropertyName = "display_value")]
public LocalizedString DisplayValue
{ get {
  LocalizedString lrResult = new LocalizedString();
  switch (this.Mode)
  {
  case LicenseFeatureModeType.ScalarValue:
    if (this.Value is not null) lrResult.SetValue(this.Value.Value.ToString());
    else lrResult = ResourceLookup.AvailableCulturesStringGet(() => Brivimex.License.Resources.LicenseFeature.Unavailable);
    break;
  case LicenseFeatureModeType.QuantityLimit:
    if (this.Value is not null) lrResult.SetValue(this.Value.Value.ToString());
    else lrResult = ResourceLookup.AvailableCulturesStringGet(() => Brivimex.License.Resources.LicenseFeature.Unlimited);
    break;
  case LicenseFeatureModeType.Availability:
    lrResult = (this.IsAvailable.IsTrue()) 
      ? ResourceLookup.AvailableCulturesStringGet(() => Brivimex.License.Resources.LicenseFeature.Yes)
      : ResourceLookup.AvailableCulturesStringGet(() => Brivimex.License.Resources.LicenseFeature.No);
    break;
  case LicenseFeatureModeType.Expiration:
    // The HasValue test runs first because IsExpired also reads true for a missing validity; this
    // order shows such a feature as unavailable rather than expired.
    if (this.Validity.HasValue.IsFalse()) 
      lrResult = ResourceLookup.AvailableCulturesStringGet(() => Brivimex.License.Resources.LicenseFeature.Unavailable);
    else if (this.IsExpired.IsTrue()) 
      lrResult = ResourceLookup.AvailableCulturesStringGet(() => Brivimex.License.Resources.LicenseFeature.Expired);
    else {
      // Each culture gets its own text with bounds in the short date and time pattern "g", as
      // start - end; a single bound is prefixed with that culture's From or Until resource, and no
      // bound at all reads as unlimited.
      if (this.Validity.Value.HasStart && this.Validity.Value.HasEnd) foreach (var culture in ResourceLookup.AvailableCulturesGet<Brivimex.License.Resources.LicenseFeature>()) {
        var sStart = this.Validity.Value.StartResolved.ToDateTimeUnspecified().ToString("g", culture);
        var sEnd = this.Validity.Value.EndResolved.ToDateTimeUnspecified().ToString("g", culture);
        lrResult.SetValue(sStart + " - " + sEnd, culture);
      } else if (this.Validity.Value.HasStart) foreach (var culture in ResourceLookup.AvailableCulturesGet<Brivimex.License.Resources.LicenseFeature>()) {
        var sFrom = Brivimex.License.Resources.LicenseFeature.ResourceManager.GetString("From", culture);
        var sStart = this.Validity.Value.StartResolved.ToDateTimeUnspecified().ToString("g", culture);
        lrResult.SetValue(sFrom + " " + sStart, culture);
      } else if (this.Validity.Value.HasEnd) foreach (var culture in ResourceLookup.AvailableCulturesGet<Brivimex.License.Resources.LicenseFeature>()) {
        var sUntil = Brivimex.License.Resources.LicenseFeature.ResourceManager.GetString("Until", culture);
        var sEnd = this.Validity.Value.EndResolved.ToDateTimeUnspecified().ToString("g", culture);
        lrResult.SetValue(sUntil + " " + sEnd, culture);
      }
      else lrResult = ResourceLookup.AvailableCulturesStringGet(() => Brivimex.License.Resources.LicenseFeature.Unlimited);
    }
    break;
  default:
    throw new NotSupportedException("undefined mode");
  }
  return lrResult;
} }

  #region IEquatable
  /// <summary>
  /// Compares the stored fields only; the derived IsExpired, ResolvedValue and DisplayValue are
  /// left out.
  /// </summary>
  public bool Equals(LicenseFeature? other)
  {
    if (other.IsNull()) return false;
    if (ReferenceEquals(this, other)) return true;
    return
      ID == other.ID &&
      Type == other.Type &&
      Title == other.Title &&
      Mode == other.Mode &&
      IsAvailable == other.IsAvailable &&
      Validity == other.Validity &&
      Value == other.Value;
  }
  public override bool Equals(object? obj)
  {
    var p = obj as LicenseFeature;
    return (p != null) && Equals(p);
  }
  public override int GetHashCode()
  {
    return
    (
      ID,
      Type,
      Mode,
      IsAvailable,
      Title,
      Validity,
      Value
    ).GetHashCodeStable();
  }
  #endregion IEquatable

  /// <summary>
  /// Title is copied through its own Clone method, the other fields by assignment; the result is a
  /// new object, so setting its properties leaves the source untouched.
  /// </summary>
  public LicenseFeature Clone() => new LicenseFeature
  {
    ID = this.ID,
    Type = this.Type,
    Mode = this.Mode,
    IsAvailable = this.IsAvailable,
    Title = this.Title.Clone(),
    Validity = this.Validity,
    Value = this.Value,
  };
  /// <summary>
  /// The ICloneable form returns the same typed copy, as object.
  /// </summary>
  object ICloneable.Clone() => this.Clone();
}

}
