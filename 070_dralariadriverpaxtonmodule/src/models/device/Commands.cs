/*
 * Plain bodies for door commands and relay control. Requests name the door, and responses echo it
 * with a Succeeded flag; relay control also carries the relay, its action, its open time and the
 * LED flash.
 */
namespace dralaria.driver.paxton.module.models.device;

public class CommandRequest
{
    public int DoorId { get; set; }
}

public class CommandResponse
{
    public int DoorId { get; set; }
    public bool Succeeded { get; set; }
}

public class RelayFunction
{
    public string RelayId { get; set; } = string.Empty;
    public string RelayAction { get; set; } = string.Empty;
    public int RelayOpenTime { get; set; }
}

public class CommandRelayControl
{
    public int DoorId { get; set; }
    public RelayFunction RelayFunction { get; set; } = new();
    public int LedFlash { get; set; }
}

public class ResponseRelayControl
{
    public int DoorId { get; set; }
    public string RelayId { get; set; } = string.Empty;
    public bool Succeeded { get; set; }
}
