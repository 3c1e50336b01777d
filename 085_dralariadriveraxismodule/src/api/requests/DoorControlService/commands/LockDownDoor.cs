/*
 * Builds the request body for putting one door into lockdown, identified by its token. Create
 * keeps the token, and each read of Content wraps it in a LockDownDoorRoot, which System.Text.Json
 * writes as {"tdc:LockDownDoor":{"Token":"<token>"}}.
 */
using System.Text.Json.Serialization;
using dralaria.driver.axis.module.api.requests.interfaces;

namespace dralaria.driver.axis.module.api.requests.DoorControlService.commands;

public record LockDownDoor : DoorControlRequest, ITokenRequest
{
    string _token = string.Empty;
    LockDownDoor(string token) => Token = token;
    public static LockDownDoor Create(string token) => new LockDownDoor(token);

    public string Token { get => _token; private set => _token = value; }

    /// <summary>
    /// A fresh root is built from Token on each access.
    /// </summary>
    public override object Content => new LockDownDoorRoot(Token);
}

public record LockDownDoorRoot
{
    TdcLockDownDoor _tdcLockDownDoor = new TdcLockDownDoor();
    [JsonPropertyName("tdc:LockDownDoor")] public TdcLockDownDoor tdcLockDownDoor { get => _tdcLockDownDoor; set => _tdcLockDownDoor = value; }

    public LockDownDoorRoot(string token) => tdcLockDownDoor = new TdcLockDownDoor(token);

}

/// <summary>
/// Holds the single field of the inner object; the parameterless constructor leaves Token as an
/// empty string.
/// </summary>
public record TdcLockDownDoor
{
    string _token = string.Empty;
    public TdcLockDownDoor() { }
    public TdcLockDownDoor(string token) => Token = token;

    [JsonPropertyName("Token")] public string Token { get => _token; set => _token = value; }
}
