/*
 * Builds the lock-open door command. Create stores a token, and each read of Content wraps that
 * token in a new LockOpenDoorRoot, which serializes as {"tdc:LockOpenDoor":{"Token":token}}.
 * Because the constructor is private, instances can only come from Create.
 */
using dralaria.driver.axis.module.api.requests.interfaces;
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.DoorControlService.commands;

public record LockOpenDoor : DoorControlRequest, ITokenRequest
{
    /// <summary>
    /// The private setter keeps the token fixed once Create has run. The value is passed through
    /// unchecked, so an empty or null token goes into the body as it is.
    /// </summary>
    public string Token { get; private set; } = string.Empty;
    public override object Content => new LockOpenDoorRoot(Token);

    private LockOpenDoor(string token)
    {
        Token = token;
    }

    public static LockOpenDoor Create(string token)
    {
        return new LockOpenDoor(token);
    }
}

public record LockOpenDoorRoot
{
    [JsonPropertyName("tdc:LockOpenDoor")]
    public TdcLockOpenDoor tdcLockOpenDoor { get; set; } = new TdcLockOpenDoor();

    public LockOpenDoorRoot(string token)
    {
        tdcLockOpenDoor = new TdcLockOpenDoor(token);
    }
}

public record TdcLockOpenDoor
{
    [JsonPropertyName("Token")]
    public string Token { get; set; } = string.Empty;

    public TdcLockOpenDoor()
    {
    }

    public TdcLockOpenDoor(string token)
    {
        Token = token;
    }
}
