using System.Threading.Channels;
using dralaria.driver.zkteco.module.services.server.models.requests;

namespace dralaria.driver.zkteco.module.services.server.models;

/// <summary>
/// One line of a device's command results: ID=...&amp;Return=...&amp;CMD=...
/// </summary>
public record ResultCommand
{
    public string Id { get; init; } = "";
    public string Command { get; init; } = "";
    public string CommandArg { get; init; } = "";
    public int ResultCode { get; init; }
    public string SerialNumber { get; init; } = "";
}

/// <summary>
/// One line of a device's rtstate table.
/// </summary>
public record struct StateRequest(string Time, string Alarm, string Door, string Relay, string Sensor, string SerialNumber);

/// <summary>
/// A command the device answered with a negative result code.
/// </summary>
public record struct ProtocolError(string Serial, CommandErrors Error, string Command);

/// <summary>
/// Command verbs of the push protocol's data table commands.
/// </summary>
internal static class Constants
{
    internal const string COMMAND_DATA_DELETE = "DATA DELETE";
    internal const string COMMAND_DATA_UPDATE = "DATA UPDATE";
}

/// <summary>
/// A device that asked to register and is not yet a unit of the driver.
/// </summary>
public record struct DeviceUpdateRequest(string SerialNumber, string Address, string DeviceName);

/// <summary>
/// The options a device sends when it registers, keyed without the '~' prefix.
/// </summary>
public record ZKtecoConfiguration(Dictionary<string, string> Configuration)
{
    public string? this[string key] => Configuration.TryGetValue(key, out string? value) ? value : null;

    public int LockCount => int.TryParse(this["LockCount"], out int count) ? count : 0;
    public bool IsInbio => this["DeviceName"]?.Contains("inbio", StringComparison.OrdinalIgnoreCase) == true;
    public bool IsC2 => this["DeviceName"]?.StartsWith("C2", StringComparison.OrdinalIgnoreCase) == true;
    public bool IsFormatsSupported => this["MultiCardFunOn"] == "1";
    public bool IsSupportedMultiCards => this["MultiCardFunOn"] == "1";
    public int GetMaxUserCount() => int.TryParse(this["MaxUserCount"], out int count) ? count : 0;
    public bool TryGetMaxFaceCount(out int count) => int.TryParse(this["MaxFaceCount"], out count);
    public bool TryGetMaxFingerCount(out int count) => int.TryParse(this["MaxFingerCount"], out count);
    public bool IsDateFmtFunOn => this["DateFmtFunOn"] == "1";
    public bool IsSupportedDeviceID => this["DeviceIDFunOn"] == "1";

    // MultiBioDataSupport lists one flag a biometric type: 1 fingerprint, 2 face, 8 palm, 9 visible face.
    private bool isBioSupported(int type) => this["MultiBioDataSupport"]?.Split(':').ElementAtOrDefault(type) == "1";
    public bool IsFingerprintSupported() => isBioSupported(1);
    public bool IsFaceSupported() => isBioSupported(2) || isBioSupported(9);
    public bool IsPalmSupported() => isBioSupported(8);
}

/// <summary>
/// A subscribed device: its registry code, session, registration options and queued commands.
/// </summary>
public record ZkInternalDevice(string RegistryCode, string Session, ZKtecoConfiguration Configuration, Channel<IPushMessage> CommandChannel)
{
    private int _id;
    private DateTime _lastRequest = DateTime.MinValue;

    /// <summary>Each read gives the next command id.</summary>
    public int Id => Interlocked.Increment(ref _id);

    /// <summary>The device asked for commands in the last 15 seconds, the server's check period.</summary>
    public bool IsConnected => DateTime.UtcNow - _lastRequest < TimeSpan.FromSeconds(15);

    public void Update() => _lastRequest = DateTime.UtcNow;
}
