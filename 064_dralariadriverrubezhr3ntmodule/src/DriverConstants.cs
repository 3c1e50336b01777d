/*
 * Holds the string keys and codes that the rest of the driver shares: setting names, unit type
 * codes, action codes, result and connection status strings, and a logging event id.
 * GetConnectionSettings uses the setting names to read a root node's settings into a
 * ConnectionSettings.
 */
using dralaria.driver.rubezh_r3_nt.module.api;
using dralaria.driver.rubezh_r3_nt.module.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.service.interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_r3_nt.module;

public static class DriverConstants
{
    /// <summary>
    /// RubezhR3Di compares this value with the keys of the top-level configuration sections, and it
    /// registers the driver's services only when one key matches it exactly.
    /// </summary>
    internal const string ASM = $"dralaria.driver.rubezh_r3_nt";
    internal const string OWNER = "AX_RUBEZH_R3_NT";
    internal const string VERSION = "1.0.0";
    internal const string BRAND = "Rubezh";
    internal const string MODEL = "R3 NT";
    /// <summary>
    /// ROOT is OWNER under a second name, so both are "AX_RUBEZH_R3_NT".
    /// </summary>
    internal const string ROOT = OWNER;
    /// <summary>
    /// These are setting keys. GetConnectionSettings reads five of them (address, port, password,
    /// login, ssl) and does not read the id, parent id or guid keys.
    /// </summary>
    internal const string PARAM_ADDRESS = "address";
    internal const string PARAM_PORT = "port";
    internal const string PARAM_ID = "iddevice";
    internal const string PARAM_PARENT_ID = "parentDeviceId";
    internal const string PARAM_PASSWORD = "password";
    internal const string PARAM_USERNAME = "login";
    internal const string PARAM_USE_SSL = "ssl";
    internal const string PARAM_GUID = "guiddevice";

    /// <summary>
    /// Each type code's value is the same text as its constant's name, for example
    /// TYPE_AX_RUBEZH_R3_NT_AREA is "AX_RUBEZH_R3_NT_AREA".
    /// </summary>
    public const string TYPE_AX_RUBEZH_R3_NT_AREA = "AX_RUBEZH_R3_NT_AREA";
    public const string TYPE_AX_RUBEZH_R3_NT_LOOP = "AX_RUBEZH_R3_NT_LOOP";
    public const string TYPE_AX_RUBEZH_R3_NT_CONTROLLER = "AX_RUBEZH_R3_NT_CONTROLLER";
    public const string TYPE_AX_RUBEZH_R3_NT_CONTROLLER_LOOP = "AX_RUBEZH_R3_NT_CONTROLLER_LOOP";
    public const string TYPE_AX_RUBEZH_R3_NT_CONTROLLER_LOOP_SENSOR = "AX_RUBEZH_R3_NT_CONTROLLER_LOOP_SENSOR";
    public const string TYPE_AX_RUBEZH_R3_NT_CONTROLLER_SENSOR = "AX_RUBEZH_R3_NT_CONTROLLER_SENSOR";
    public const string TYPE_AX_RUBEZH_R3_NT_CONTROLLER_RELAY = "AX_RUBEZH_R3_NT_CONTROLLER_RELAY";
    public const string TYPE_AX_RUBEZH_R3_NT_CONTROLLER_LOOP_RELAY = "AX_RUBEZH_R3_NT_CONTROLLER_LOOP_RELAY";
    public const string TYPE_AX_RUBEZH_R3_NT_RELAY = "AX_RUBEZH_R3_NT_RELAY";
    public const string TYPE_AX_RUBEZH_R3_NT_LOOP_LOOP_RELAY = "AX_RUBEZH_R3_NT_LOOP_LOOP_RELAY";
    public const string TYPE_AX_RUBEZH_R3_NT_LOOP_LOOP = "AX_RUBEZH_R3_NT_LOOP_LOOP";
    public const string TYPE_AX_RUBEZH_R3_NT_LOOP_LOOP_LOOP = "AX_RUBEZH_R3_NT_LOOP_LOOP_LOOP";
    public const string TYPE_AX_RUBEZH_R3_NT_SENSOR = "AX_RUBEZH_R3_NT_SENSOR";
    public const string TYPE_AX_RUBEZH_R3_NT_LOOP_LOOP_SENSOR = "AX_RUBEZH_R3_NT_LOOP_LOOP_SENSOR";
    public const string TYPE_AX_RUBEZH_R3_NT_LOOP_SENSOR = "AX_RUBEZH_R3_NT_LOOP_SENSOR";
    public const string TYPE_AX_RUBEZH_R3_NT_LOOP_RELAY = "AX_RUBEZH_R3_NT_LOOP_RELAY";
    /// <summary>
    /// The two guard actions carry the owner prefix. The result and status strings below do not.
    /// </summary>
    public const string ACTION_ENABLE_REGION_GUARD = "AX_RUBEZH_R3_NT_ENABLE_REGION_GUARD";
    public const string ACTION_DISABLE_REGION_GUARD = "AX_RUBEZH_R3_NT_DISABLE_REGION_GUARD";
    public const string NOT_SUPPORTED_ACTION = "NOT_SUPPORTED_ACTION";
    public const string ACTION_COMPLETED = "ACTION_COMPLETED";
    public const string ACTION_NOT_COMPLETED = "ACTION_NOT_COMPLETED";
    public const string UNKNOWN = "UNKNOWN";
    public const string CONNECTED = "CONNECTED";
    public const string DISCONNECTED = "DISCONNECTED";

    /// <summary>
    /// The property is expression-bodied, so every read builds a new EventId with id 152 and the
    /// name "rubezh_r3_nt". The repository passes it with its warnings.
    /// </summary>
    internal static EventId LogID => new(152, "rubezh_r3_nt");

    /// <summary>
    /// Each field is read by key with a typed Get, so the port must be stored as an int and ssl as
    /// a bool.
    /// </summary>
    public static ConnectionSettings GetConnectionSettings(RootNode<IRubezhNTApi> root)
    {
        return new ConnectionSettings
        {
            Host = root.Settings.Get<string>(PARAM_ADDRESS),
            Password = root.Settings.Get<string>(PARAM_PASSWORD),
            Port = root.Settings.Get<int>(PARAM_PORT),
            Username = root.Settings.Get<string>(PARAM_USERNAME),
            UseSsl = root.Settings.Get<bool>(PARAM_USE_SSL)
        };
    }
}
