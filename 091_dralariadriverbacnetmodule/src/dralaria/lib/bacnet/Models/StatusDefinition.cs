namespace dralaria.lib.bacnet.Models;

/// <summary>
/// The states the BACnet driver sets on its units: the connection of the root and the devices, and the state of a
/// device's objects (NORM while the device answers, UNKNOWN while it does not).
/// </summary>
public static class StatusDefinition
{
    public const string UNKNOWN = "UNKNOWN";
    public const string CONNECTED = "CONNECTED";
    public const string DISCONNECTED = "DISCONNECTED";
    public const string NORM = "NORM";
}
