/*
 * Builds the unlock-door command. Create stores a token, and Content wraps it in UnlockDoorRoot,
 * which serializes as {"tdc:UnlockDoor":{"Token":token}}.
 */
using dralaria.driver.axis.module.api.requests.interfaces;
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.DoorControlService.commands;

public record UnlockDoor : DoorControlRequest, ITokenRequest
{
    public string Token { get; private set; } = string.Empty;
    public override object Content => new UnlockDoorRoot(Token);

    private UnlockDoor(string token)
    {
        Token = token;
    }

    public static UnlockDoor Create(string token)
    {
        return new UnlockDoor(token);
    }
}

/// <summary>
/// This is a class rather than a record, so two roots holding the same token are equal only by
/// reference, unlike the other command roots in this document.
/// </summary>
public class UnlockDoorRoot
{
    [JsonPropertyName("tdc:UnlockDoor")]
    public TdcUnlockDoor tdcUnlockDoor { get; set; } = new TdcUnlockDoor();

    public UnlockDoorRoot(string token)
    {
        tdcUnlockDoor = new TdcUnlockDoor(token);
    }
}

public class TdcUnlockDoor
{
    [JsonPropertyName("Token")]
    public string Token { get; set; } = string.Empty;

    public TdcUnlockDoor()
    {
    }

    public TdcUnlockDoor(string token)
    {
        Token = token;
    }
}
