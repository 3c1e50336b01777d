/*
 * Builds the request body for locking one door, identified by its token. Create stores the token,
 * and Content turns it into a LockDoorRoot that serializes as
 * {"tdc:LockDoor":{"Token":"<token>"}}.
 */
using System.Text.Json.Serialization;
using dralaria.driver.axis.module.api.requests.interfaces;

namespace dralaria.driver.axis.module.api.requests.DoorControlService.commands;

public record LockDoor : DoorControlRequest, ITokenRequest
{
    string _token = string.Empty;
    LockDoor(string token) => Token = token;
    public static LockDoor Create(string token) => new LockDoor(token);

    public string Token { get => _token; private set => _token = value; }

    public override object Content => new LockDoorRoot(Token);
}

public record LockDoorRoot
{
    TdcLockDoor _tdcLockDoor = new TdcLockDoor();
    /// <summary>
    /// The JSON key comes from the attribute, not from the lower-case property name.
    /// </summary>
    [JsonPropertyName("tdc:LockDoor")] public TdcLockDoor tdcLockDoor { get => _tdcLockDoor; set => _tdcLockDoor = value; }

    public LockDoorRoot(string token) => tdcLockDoor = new TdcLockDoor(token);

}

public record TdcLockDoor
{
    string _token = string.Empty;
    /// <summary>
    /// Leaves Token empty; the root's field initializer uses this before its constructor replaces
    /// it.
    /// </summary>
    public TdcLockDoor() { }
    public TdcLockDoor(string token) => Token = token;

    [JsonPropertyName("Token")] public string Token { get => _token; set => _token = value; }
}
