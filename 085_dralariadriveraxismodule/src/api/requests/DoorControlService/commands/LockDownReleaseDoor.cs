/*
 * Builds the request body for releasing one door from lockdown, identified by its token. Create
 * stores the token, and Content wraps it in a LockDownReleaseDoorRoot. That root holds a
 * TdcLockDownDoor under the key "tdc:LockDownReleaseDoor", so token "A" serializes as
 * {"tdc:LockDownReleaseDoor":{"Token":"A"}}.
 */
using System.Text.Json.Serialization;
using dralaria.driver.axis.module.api.requests.interfaces;

namespace dralaria.driver.axis.module.api.requests.DoorControlService.commands;

public record LockDownReleaseDoor : DoorControlRequest, ITokenRequest
{
    string _token = string.Empty;
    LockDownReleaseDoor(string token) => Token = token;
    public static LockDownReleaseDoor Create(string token) => new LockDownReleaseDoor(token);

    public string Token { get => _token; private set => _token = value; }

    public override object Content => new LockDownReleaseDoorRoot(Token);
}

public record LockDownReleaseDoorRoot
{
    TdcLockDownDoor _tdcLockDownDoor = new TdcLockDownDoor();
    /// <summary>
    /// The inner object's type is TdcLockDownDoor; only the attribute sets the outer key.
    /// </summary>
    [JsonPropertyName("tdc:LockDownReleaseDoor")] public TdcLockDownDoor tdcLockDownDoor { get => _tdcLockDownDoor; set => _tdcLockDownDoor = value; }

    public LockDownReleaseDoorRoot(string token) => tdcLockDownDoor = new TdcLockDownDoor(token);

}

/// <summary>
/// Same single-field shape as TdcLockDownDoor, with Token written under the name "Token".
/// </summary>
public record TdcLockDownReleaseDoor
{
    string _token = string.Empty;
    public TdcLockDownReleaseDoor() { }
    public TdcLockDownReleaseDoor(string token) => Token = token;

    [JsonPropertyName("Token")] public string Token { get => _token; set => _token = value; }
}
