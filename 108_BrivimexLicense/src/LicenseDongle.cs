/*
 * Identifies the hardware dongle bound to a license by ID and model number, with value equality
 * over both so License.Equals compares dongles by content.
 */
using System;

using Newtonsoft.Json;

namespace Brivimex.License
{

public class LicenseDongle : IEquatable<LicenseDongle>
{
[JsonProperty(PropertyName = "id")]
public int ID { get; set; }

[JsonProperty(PropertyName = "model")]
public int Model { get; set; }

  #region IEquatable
  public bool Equals(LicenseDongle? other)
  {
    if (other.IsNull()) return false;
    if (ReferenceEquals(this, other)) return true;
    return
      ID == other.ID &&
      Model == other.Model;
  }
  public override bool Equals(object? obj)
  {
    var p = obj as LicenseDongle;
    return (p != null) && Equals(p);
  }
  public override int GetHashCode()
  {
    return
    (
      ID,
      Model
    ).GetHashCodeStable();
  }
  #endregion IEquatable
}

}
