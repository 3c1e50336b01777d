/*
 * A mutable record that System.Text.Json reads from and writes to a panel's JSON object, with one
 * property per key. It covers motion, LCD, network, Wi-Fi, card-format and expander settings. Each
 * key is pinned with JsonPropertyName to the same spelling as its property, so renaming a C#
 * property leaves the wire name unchanged. The record holds no logic, so values pass through
 * exactly as received. Parent is the only member that is not serialized; it must be set by the
 * caller after deserializing.
 */
using System;
using System.Text.Json.Serialization;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.selnora.module.api.rest.api.Panels;

/// <summary>
/// As a record it gets compiler-generated value equality and hashing over every property, Parent
/// included, plus a ToString that prints them all; because every setter is public, changing an
/// instance after using it as a dictionary or set key changes its hash.
/// </summary>
public record QueryPanel
{
    /// <summary>
    /// Value-type properties such as this int fall back to 0, and bools to false, when the key is
    /// missing, so a missing key cannot be told apart from an explicit zero or false.
    /// </summary>
    [JsonPropertyName("MotionTotalSampling")]
    public int MotionTotalSampling { get; set; }

    [JsonPropertyName("MotionOnDetections")]
    public int MotionOnDetections { get; set; }

    [JsonPropertyName("MotionOffDetections")]
    public int MotionOffDetections { get; set; }

    [JsonPropertyName("MotionMinimumHoldTime")]
    public int MotionMinimumHoldTime { get; set; }

    [JsonPropertyName("ForcedOpenBuzzerAdditionalTime")]
    public int ForcedOpenBuzzerAdditionalTime { get; set; }

    [JsonPropertyName("ForcedOpenBlockingTimeAfterDoorClosed")]
    public int ForcedOpenBlockingTimeAfterDoorClosed { get; set; }

    [JsonPropertyName("OSDPCode")]
    public int OSDPCode { get; set; }

    [JsonPropertyName("Installed")]
    public bool Installed { get; set; }

    [JsonPropertyName("Id")]
    public int Id { get; set; }

    /// <summary>
    /// Name is nullable yet starts as empty: a missing key leaves the empty string, while an
    /// explicit JSON null replaces it with null.
    /// </summary>
    [JsonPropertyName("Name")]
    public string? Name { get; set; } = string.Empty;

    /// <summary>
    /// Typed as object, so on deserialization System.Text.Json stores a JsonElement here rather
    /// than a string or number, and readers must inspect its ValueKind before use; the same holds
    /// for the other object-typed address and SSID properties.
    /// </summary>
    [JsonPropertyName("OverrideServerAddress")]
    public object? OverrideServerAddress { get; set; }

    [JsonPropertyName("Description")]
    public string? Description { get; set; }

    [JsonPropertyName("LcdBackLightDuty")]
    public int LcdBackLightDuty { get; set; }

    [JsonPropertyName("LcdBackLightOnTime")]
    public int LcdBackLightOnTime { get; set; }

    [JsonPropertyName("TamperSensorEnabled")]
    public bool TamperSensorEnabled { get; set; }

    [JsonPropertyName("TamperSensorSensitivity")]
    public int TamperSensorSensitivity { get; set; }

    [JsonPropertyName("IntegratedMotionEnabled")]
    public bool IntegratedMotionEnabled { get; set; }

    [JsonPropertyName("LcdBackLightModeVal")]
    public int LcdBackLightModeVal { get; set; }

    [JsonPropertyName("ConnectionModeVal")]
    public int ConnectionModeVal { get; set; }

    [JsonPropertyName("RunningModeVal")]
    public int RunningModeVal { get; set; }

    [JsonPropertyName("HTTPServerModeVal")]
    public int HTTPServerModeVal { get; set; }

    /// <summary>
    /// PanelIPAddress, PanelSubnetMask, GatewayIPAddress and DnsIPAddress are all object-typed and
    /// so arrive as JsonElement, unlike LastKnownIPAddress, which is a plain string.
    /// </summary>
    [JsonPropertyName("PanelIPAddress")]
    public object? PanelIPAddress { get; set; }

    [JsonPropertyName("PanelSubnetMask")]
    public object? PanelSubnetMask { get; set; }

    [JsonPropertyName("GatewayIPAddress")]
    public object? GatewayIPAddress { get; set; }

    [JsonPropertyName("DnsIPAddress")]
    public object? DnsIPAddress { get; set; }

    /// <summary>
    /// The empty-string initializer only covers a missing key; with default serializer options, a
    /// JSON null still sets this non-nullable string to null.
    /// </summary>
    [JsonPropertyName("PanelMacAddress")]
    public string PanelMacAddress { get; set; } = string.Empty;

    [JsonPropertyName("AutoFirmwareUpdate")]
    public bool AutoFirmwareUpdate { get; set; }

    [JsonPropertyName("AesFlag")]
    public string AesFlag { get; set; } = string.Empty;

    [JsonPropertyName("AesFlagVal")]
    public int AesFlagVal { get; set; }

    [JsonPropertyName("PanelPassword")]
    public int PanelPassword { get; set; }

    [JsonPropertyName("PanelModel")]
    public string PanelModel { get; set; } = string.Empty;

    [JsonPropertyName("WifiSSID")]
    public object? WifiSSID { get; set; }

    [JsonPropertyName("WifiDisablePowerSaving")]
    public bool WifiDisablePowerSaving { get; set; }

    [JsonPropertyName("WifiHiddenSSID")]
    public bool WifiHiddenSSID { get; set; }

    [JsonPropertyName("WifiNetworkTypeVal")]
    public int WifiNetworkTypeVal { get; set; }

    [JsonPropertyName("WifiSecurityTypeVal")]
    public int WifiSecurityTypeVal { get; set; }

    [JsonPropertyName("LastFirmwareVersion")]
    public string LastFirmwareVersion { get; set; } = string.Empty;

    /// <summary>
    /// With no key present this stays default(DateTime), i.e. DateTime.MinValue; otherwise the
    /// DateTimeKind follows whatever offset the incoming ISO 8601 text carries.
    /// </summary>
    [JsonPropertyName("LastConnectDate")]
    public DateTime LastConnectDate { get; set; }

    [JsonPropertyName("FirmwareOutOfDate")]
    public bool FirmwareOutOfDate { get; set; }

    [JsonPropertyName("OverrideSitesCardFormats")]
    public bool OverrideSitesCardFormats { get; set; }

    /// <summary>
    /// The card-format strings are carried as opaque text, and nothing in this record parses or
    /// validates them.
    /// </summary>
    [JsonPropertyName("CardFormat26Bit")]
    public string CardFormat26Bit { get; set; } = string.Empty;

    [JsonPropertyName("CardFormat32Bit")]
    public string CardFormat32Bit { get; set; } = string.Empty;

    [JsonPropertyName("CardFormat33Bit")]
    public string CardFormat33Bit { get; set; } = string.Empty;

    [JsonPropertyName("CardFormat34Bit")]
    public string CardFormat34Bit { get; set; } = string.Empty;

    [JsonPropertyName("CardFormat35Bit")]
    public string CardFormat35Bit { get; set; } = string.Empty;

    [JsonPropertyName("CardFormat36Bit")]
    public string CardFormat36Bit { get; set; } = string.Empty;

    [JsonPropertyName("CardFormat37Bit")]
    public string CardFormat37Bit { get; set; } = string.Empty;

    [JsonPropertyName("CardFormat39Bit")]
    public string CardFormat39Bit { get; set; } = string.Empty;

    [JsonPropertyName("CardFormat75Bit")]
    public string CardFormat75Bit { get; set; } = string.Empty;

    [JsonPropertyName("LastKnownIPAddress")]
    public string LastKnownIPAddress { get; set; } = string.Empty;

    [JsonPropertyName("SuppressUnknownCardFormatEvents")]
    public bool SuppressUnknownCardFormatEvents { get; set; }

    [JsonPropertyName("SuppressInvalidCardFormatEvents")]
    public bool SuppressInvalidCardFormatEvents { get; set; }

    [JsonPropertyName("ContinuousHeldOpenBuzzer")]
    public bool ContinuousHeldOpenBuzzer { get; set; }

    [JsonPropertyName("UpdatePriority")]
    public string UpdatePriority { get; set; } = string.Empty;

    [JsonPropertyName("UninstalledNotify")]
    public bool UninstalledNotify { get; set; }

    [JsonPropertyName("RemapSiteCode0")]
    public bool RemapSiteCode0 { get; set; }

    [JsonPropertyName("CustomerId")]
    public int CustomerId { get; set; }

    [JsonPropertyName("PartitionId")]
    public int PartitionId { get; set; }

    [JsonPropertyName("SiteId")]
    public int SiteId { get; set; }

    /// <summary>
    /// This count is stored independently of Expander1 through Expander8, and nothing here keeps
    /// them consistent.
    /// </summary>
    [JsonPropertyName("NumberOfIO8Expanders")]
    public int NumberOfIO8Expanders { get; set; }

    [JsonPropertyName("Expander1")]
    public int Expander1 { get; set; }

    [JsonPropertyName("Expander2")]
    public int Expander2 { get; set; }

    [JsonPropertyName("Expander3")]
    public int Expander3 { get; set; }

    [JsonPropertyName("Expander4")]
    public int Expander4 { get; set; }

    [JsonPropertyName("Expander5")]
    public int Expander5 { get; set; }

    [JsonPropertyName("Expander6")]
    public int Expander6 { get; set; }

    [JsonPropertyName("Expander7")]
    public int Expander7 { get; set; }

    [JsonPropertyName("Expander8")]
    public int Expander8 { get; set; }

    [JsonPropertyName("IgnoreSiteCode")]
    public bool IgnoreSiteCode { get; set; }

    /// <summary>
    /// JsonIgnore keeps Parent out of the JSON, so it is null right after deserialization and must
    /// be assigned by the owner.
    /// </summary>
    [JsonIgnore]
    public IUnit? Parent { get; set; }
}
