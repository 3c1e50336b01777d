using System;

namespace dralaria.driver.snmp.module.api.models;

/// <summary>
/// Settings for the underlying SNMP protocols.
/// </summary>
public record SnmpOptions
{
    /// <summary>
    /// Sets the timeout for SNMP GET operations.
    /// </summary>
    public TimeSpan GetSetTimeout { get; init; } = TimeSpan.FromSeconds(10);

    /// <summary>
    /// Sets the timeout for SNMP WALK operations.
    /// </summary>
    public TimeSpan WalkTimeout { get; init; } = TimeSpan.FromMinutes(10);

    /// <summary>
    /// Sets the timeout for PING operations.
    /// </summary>
    public TimeSpan PingTimeout { get; init; } = TimeSpan.FromSeconds(10);

    /// <summary>
    /// Sets the timeout for SNMP probes.
    /// </summary>
    public TimeSpan DiscoveryTimeout { get; init; } = TimeSpan.FromSeconds(5);

    /// <summary>
    /// The public community
    /// </summary>
    public string PublicCommunity { get; init; } = "public";

    /// <summary>
    /// The SNMP polling port
    /// </summary>
    public int PollingPort { get; init; } = 161;

    /// <summary>
    /// The interval at which to ping for connection check
    /// </summary>
    public int PingInterval { get; init; } = 2000;

    /// <summary>
    /// Maximum walk repititions
    /// </summary>
    public int MaxRepititions { get; init; } = 10;

    /// <summary>
    /// Maximum total units per Snmp request
    /// </summary>
    public int PolledUnitsPerRequest { get; init; } = 75;

    /// <summary>
    /// Turns on or off extended client logging.
    /// </summary>
    public bool ExtendedLog { get; init; }

    /// <summary>
    /// Turns on or off timeouts for SNMP GET/SET/WALK requests.
    /// </summary>
    public bool EnableTimeouts { get; init; } = true;

    /// <summary>
    /// Enables SNMP API logging.
    /// </summary>
    public bool EnableApiLogging { get; init; }
}
