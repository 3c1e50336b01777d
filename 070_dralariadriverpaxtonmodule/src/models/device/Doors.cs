using System.Text.Json.Serialization;

namespace dralaria.driver.paxton.module.models.device;

public class DoorInfo
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
}

/// <summary>
/// The server's doors, answered as a list.
/// </summary>
public class DoorsResponse : List<DoorInfo>;

/// <summary>
/// A row of "SELECT Address, StatusFlag FROM devices".
/// </summary>
public class DeviceStatus
{
    public string Address { get; set; } = string.Empty;
    public int StatusFlag { get; set; }
}

public class GetStatutesResponse
{
    [JsonPropertyName("rows")]
    public List<DeviceStatus> Statuses { get; set; } = [];
}

/// <summary>
/// A row of the server's peripheral names: a reader is sub-address 1 or 2 of the door's serial number.
/// </summary>
public class ReaderInfo
{
    public string SerialNumber { get; set; } = string.Empty;
    public int SubAddress { get; set; }
    public string PeripheralName { get; set; } = string.Empty;
}

public class ReadersResponse
{
    [JsonPropertyName("rows")]
    public List<ReaderInfo> Readers { get; set; } = [];
}
