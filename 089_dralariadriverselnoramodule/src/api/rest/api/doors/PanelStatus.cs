/*
 * Describes a panel's status as a data contract whose member names equal the property names, so
 * serialized keys match the C# names. Most readings, such as tamper, power and battery, stay raw
 * strings, while the connection is parsed into the ConnectionState enum and times are nullable.
 */
using System.Runtime.Serialization;
using dralaria.driver.selnora.module.api.rest.enums;

namespace dralaria.driver.selnora.module.api.rest.api.doors;

/// <summary>
/// As a record, two instances are equal only when every property value matches.
/// </summary>
[PublicAPI]
[DataContract]
public record PanelStatus()
{
	[DataMember(Name = "Category")] public string? Category { get; set; }

	[DataMember(Name = "StatusId")] public string? StatusId { get; set; }

	[DataMember(Name = "MacAddress")] public string? MacAddress { get; set; }

	/// <summary>
	/// Not nullable, so a SiteId absent from the payload reads as 0 rather than null.
	/// </summary>
	[DataMember(Name = "SiteId")] public int SiteId { get; set; }

	/// <summary>
	/// An absent value leaves the enum's default.
	/// </summary>
	[DataMember(Name = "Connection")] public ConnectionState Connection { get; set; }

	[DataMember(Name = "StartTime")] public DateTime? StartTime { get; set; }

	[DataMember(Name = "ConnectionTime")] public DateTime? ConnectionTime { get; set; }

	[DataMember(Name = "FirmwareVersion")] public string? FirmwareVersion { get; set; }

	[DataMember(Name = "FirmwareUpdate")] public string? FirmwareUpdate { get; set; }

	/// <summary>
	/// Held as a double rather than a string; no range is enforced here.
	/// </summary>
	[DataMember(Name = "FirmwareUpdatePercent")]
	public double FirmwareUpdatePercent { get; set; }

	[DataMember(Name = "Tamper")] public string? Tamper { get; set; }

	[DataMember(Name = "TableUpdate")] public string? TableUpdate { get; set; }

	[DataMember(Name = "EmergencyAlarm")] public string? EmergencyAlarm { get; set; }

	[DataMember(Name = "GlobalBuzzer")] public string? GlobalBuzzer { get; set; }

	[DataMember(Name = "AlarmArmed")] public string? AlarmArmed { get; set; }

	[DataMember(Name = "Power")] public string? Power { get; set; }

	[DataMember(Name = "Battery")] public string? Battery { get; set; }

	[DataMember(Name = "BatteryCharge")] public string? BatteryCharge { get; set; }

	[DataMember(Name = "EntityType")] public string? EntityType { get; set; }

	/// <summary>
	/// Like SiteId, an absent value reads as 0.
	/// </summary>
	[DataMember(Name = "EntityId")] public int EntityId { get; set; }

	[DataMember(Name = "LastUpdated")] public DateTime? LastUpdated { get; set; }

	[DataMember(Name = "FirstUpdate")] public DateTime? FirstUpdate { get; set; }
}
