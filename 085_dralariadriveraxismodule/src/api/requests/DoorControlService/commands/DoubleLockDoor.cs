/*
 * Builds the request body for double-locking one door, identified by its token. Create keeps the
 * token, and Content wraps it in a new DoubleLockDoorRoot on every read.
 */
using System.Text.Json.Serialization;
using dralaria.driver.axis.module.api.requests.interfaces;

namespace dralaria.driver.axis.module.api.requests.DoorControlService.commands;

public record DoubleLockDoor : DoorControlRequest, ITokenRequest
{
    string _token = string.Empty;
    DoubleLockDoor(string token) => Token = token;
    public static DoubleLockDoor Create(string token) => new DoubleLockDoor(token);

    public string Token { get => _token; private set => _token = value; }

    /// <summary>
    /// The body is rebuilt from Token on each access rather than cached.
    /// </summary>
    public override object Content => new DoubleLockDoorRoot(Token);
}

public record DoubleLockDoorRoot
{
    TdcDoubleLockDoor _tdcDoubleLockDoor = new TdcDoubleLockDoor();
    [JsonPropertyName("tdc:DoubleLockDoor")] public TdcDoubleLockDoor tdcDoubleLockDoor { get => _tdcDoubleLockDoor; set => _tdcDoubleLockDoor = value; }

    /// <summary>
    /// Swaps the field initializer's empty instance for one holding the token; token "A" serializes
    /// as {"tdc:DoubleLockDoor":{"Token":"A"}}.
    /// </summary>
    public DoubleLockDoorRoot(string token) => tdcDoubleLockDoor = new TdcDoubleLockDoor(token);

}

public record TdcDoubleLockDoor
{
    string _token = string.Empty;
    public TdcDoubleLockDoor() { }
    public TdcDoubleLockDoor(string token) => Token = token;

    [JsonPropertyName("Token")] public string Token { get => _token; set => _token = value; }
}
