/*
 * Holds the customer contact details attached to a license under snake_case JSON names, with value
 * equality so License.Equals can compare customers by content.
 */
using System;

using Newtonsoft.Json;

namespace Brivimex.License
{
  
public class LicenseCustomer : IEquatable<LicenseCustomer>
{
[JsonProperty(PropertyName = "last_name")]
public string? LastName { get; set; }

[JsonProperty(PropertyName = "first_name")]
public string? FirstName { get; set; }

[JsonProperty(PropertyName = "email")]
public string? Email { get; set; }

[JsonProperty(PropertyName = "company_name")]
public string? CompanyName { get; set; }

[JsonProperty(PropertyName = "phone")]
public string? Phone { get; set; }

  #region IEquatable
  /// <summary>
  /// Two customers are equal only when all five strings match exactly, letter case included; the
  /// hash code is built from the same five fields.
  /// </summary>
  public bool Equals(LicenseCustomer? other)
  {
    if (other.IsNull()) return false;
    if (ReferenceEquals(this, other)) return true;
    return
      LastName == other.LastName &&
      FirstName == other.FirstName &&
      Email == other.Email &&
      CompanyName == other.CompanyName &&
      Phone == other.Phone;
  }
  public override bool Equals(object? obj)
  {
    var p = obj as LicenseCustomer;
    return (p != null) && Equals(p);
  }
  public override int GetHashCode()
  {
    return
    (
      LastName,
      FirstName,
      Email,
      CompanyName,
      Phone
    ).GetHashCodeStable();
  }
  #endregion IEquatable
}

}
