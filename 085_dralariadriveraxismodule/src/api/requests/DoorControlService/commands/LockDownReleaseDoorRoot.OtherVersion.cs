/*
 * Wraps a door token in two nested objects so System.Text.Json writes the lockdown-release body;
 * for example, token "d1" becomes {"tdc:LockDownReleaseDoor":{"Token":"d1"}}.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.DoorControlService.commands;

public record LockDownReleaseDoorRoot
{
    [JsonPropertyName("tdc:LockDownReleaseDoor")]
    public TdcLockDownReleaseDoor tdcLockDownReleaseDoor { get; set; } = new TdcLockDownReleaseDoor();

    public LockDownReleaseDoorRoot(string token)
    {
        // Replaces the empty-token object that the property initializer has just built.
        tdcLockDownReleaseDoor = new TdcLockDownReleaseDoor(token);
    }
}

public record TdcLockDownReleaseDoor
{
    [JsonPropertyName("Token")]
    public string Token { get; set; } = string.Empty;

    public TdcLockDownReleaseDoor()
    {
    }

    public TdcLockDownReleaseDoor(string token)
    {
        Token = token;
    }
}
