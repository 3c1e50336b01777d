using System.Net;
using dralaria.driver.snmp.module.api.interfaces;
using dralaria.lib.snmp.module.models;
using Lextm.SharpSnmpLib;

namespace dralaria.driver.snmp.module.api.models;

/// <summary>
/// Root settings for Snmp configuration and download
/// </summary>
/// <param name="ConnectionSettings"></param>
/// <param name="SnmpV1V2Settings"></param>
/// <param name="SnmpV3Settings"></param>
/// <param name="DownloadConfigSettings"></param>
public record struct RootSettings(ConnectionSettings ConnectionSettings, SnmpV1V2Settings SnmpV1V2Settings, SnmpV3Settings SnmpV3Settings, DownloadConfigSettings DownloadConfigSettings);

/// <summary>
/// Connection settings for Snmp configuration and download
/// </summary>
/// <param name="IpAddress"></param>
/// <param name="PollingPort"></param>
/// <param name="Version"></param>
public record struct ConnectionSettings(IPAddress IpAddress, int PollingPort, VersionCode Version);

/// <summary>
/// Misc. settings for Snmp download
/// </summary>
/// <param name="Seed"></param>
/// <param name="MibDirectory"></param>
/// <param name="LoadMibs"></param>
/// <param name="ResumeFromLast"></param>
/// <param name="VariablesLimit"></param>
public record struct DownloadConfigSettings(string Seed, string MibDirectory, bool LoadMibs, bool ResumeFromLast, int VariablesLimit);
