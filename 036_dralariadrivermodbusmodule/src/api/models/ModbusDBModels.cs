/*
 * Mutable record shapes for a device's ethernet and serial connection fields, and for a unit
 * linked to its parent by Guid string.
 */
namespace dralaria.driver.modbus.module.api.models;

public record ModbusDbDevice
{
    public Guid DeviceGuid { get; set; }
    public string? IpAddress { get; set; }
    public int Port { get; set; }
    public string? ComPort { get; set; }
    public int ComTransportType { get; set; }
    public int ConnectionType { get; set; }
}
public record ModbusDbUnit(string Guid, string ParentGuid, string InternalType)
{
    /// <summary>
    /// Redeclaring the positional parameters as get/set properties makes them mutable instead of
    /// init-only.
    /// </summary>
    public string Guid { get; set; } = Guid;
    public string ParentGuid { get; set; } = ParentGuid;
    public string InternalType { get; set; } = InternalType;
}
