using System.Xml.Serialization;

namespace dralaria.driver.peridect_plus.module.api.models;


public record AlarmableUnitSettings {

  public AlarmableUnitSettings() { 
    // Uid defaults to an empty string, so it is null only if an initializer sets it to null.
    Uid = "";
  }
  /// <summary>
  /// Uid is init-only, so a unit's identity cannot change after construction. The flags below stay
  /// mutable.
  /// </summary>
  public string Uid { get; init; }
  /// <summary>An indication of whether the device of the alarm unit should take any action if the alarm is triggered. </summary>
  public bool IsArm { get; set; } = false;
  /// <summary>Should the device move to a preposition on pre-alarm. </summary>
  public bool Prealarm { get; set; } = false;
  /// <summary>Should the device move to a preposition on alarm 1. </summary>
  public bool Alarm1 { get; set; } = false;
  /// <summary>Should the device move to a preposition on alarm 2. </summary>
  public bool Alarm2 { get; set; } = false;
}

/// <summary>
/// default(RootSettings) leaves both strings null, unlike the class models in this namespace, which
/// default to empty strings.
/// </summary>
public record struct RootSettings(
  string IpAddress,
  string RtuKey
);
