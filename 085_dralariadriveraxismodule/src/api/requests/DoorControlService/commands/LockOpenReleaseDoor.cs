/*
 * Builds the lock-open-release door command in the same way as the other token commands. Create
 * stores the token, and Content wraps it in LockOpenReleaseDoorRoot, which serializes with the
 * "tdc:LockOpenReleaseDoor" key around a "Token" field.
 */
using dralaria.driver.axis.module.api.requests.interfaces;
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.DoorControlService.commands;

public record LockOpenReleaseDoor : DoorControlRequest, ITokenRequest
{
    public string Token { get; private set; } = string.Empty;

    /// <summary>
    /// Content is built again on every read rather than cached, so each serialization gets a
    /// separate root object holding the current Token.
    /// </summary>
    public override object Content => new LockOpenReleaseDoorRoot(Token);

    private LockOpenReleaseDoor(string token)
    {
        Token = token;
    }

    public static LockOpenReleaseDoor Create(string token)
    {
        return new LockOpenReleaseDoor(token);
    }
}

public record LockOpenReleaseDoorRoot
{
    [JsonPropertyName("tdc:LockOpenReleaseDoor")]
    public TdcLockOpenReleaseDoor tdcLockOpenReleaseDoor { get; set; } = new TdcLockOpenReleaseDoor();

    public LockOpenReleaseDoorRoot(string token)
    {
        tdcLockOpenReleaseDoor = new TdcLockOpenReleaseDoor(token);
    }
}

public record TdcLockOpenReleaseDoor
{
    [JsonPropertyName("Token")]
    public string Token { get; set; } = string.Empty;

    /// <summary>
    /// Without arguments the token stays string.Empty. This is the value the outer record's
    /// property initializer uses before its constructor replaces it.
    /// </summary>
    public TdcLockOpenReleaseDoor()
    {
    }

    public TdcLockOpenReleaseDoor(string token)
    {
        Token = token;
    }
}
