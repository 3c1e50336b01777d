/*
 * Builds the request body for blocking one door, identified by its token. Create stores the token,
 * and each read of Content wraps it in a new BlockDoorRoot. When written with System.Text.Json,
 * token "A" becomes {"tdc:BlockDoor":{"Token":"A"}}, since the attribute names replace the C#
 * property names.
 */
using System.Text.Json.Serialization;
using dralaria.driver.axis.module.api.requests.interfaces;

namespace dralaria.driver.axis.module.api.requests.DoorControlService.commands;

public record BlockDoor : DoorControlRequest, ITokenRequest
{
    string _token = string.Empty;
    /// <summary>
    /// Private, so callers must go through Create; the token is stored as given, with no check for
    /// null or empty.
    /// </summary>
    BlockDoor(string token) => Token = token;
    public static BlockDoor Create(string token) => new BlockDoor(token);

    public string Token { get => _token; private set => _token = value; }

    public override object Content => new BlockDoorRoot(Token);
}

public record BlockDoorRoot
{
    TdcBlockDoor _tdcBlockDoor = new TdcBlockDoor();
    [JsonPropertyName("tdc:BlockDoor")] public TdcBlockDoor tdcBlockDoor { get => _tdcBlockDoor; set => _tdcBlockDoor = value; }

    public BlockDoorRoot(string token) => tdcBlockDoor = new TdcBlockDoor(token);

}

public record TdcBlockDoor
{
    string _token = string.Empty;
    public TdcBlockDoor() { }
    public TdcBlockDoor(string token) => Token = token;

    [JsonPropertyName("Token")] public string Token { get => _token; set => _token = value; }
}
