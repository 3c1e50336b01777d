/*
 * Builds the release-door command. Create stores a token, and each read of Content returns a new
 * ReleaseDoorRoot. With token "d1" it serializes as {"tdc:ReleaseDoor":{"Token":"d1"}}, where the
 * prefixed key comes from the JsonPropertyName attribute.
 */
using dralaria.driver.axis.module.api.requests.interfaces;
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.DoorControlService.commands;

public record ReleaseDoor : DoorControlRequest, ITokenRequest
{
    public string Token { get; private set; } = string.Empty;
    public override object Content => new ReleaseDoorRoot(Token);

    private ReleaseDoor(string token)
    {
        Token = token;
    }

    public static ReleaseDoor Create(string token)
    {
        return new ReleaseDoor(token);
    }
}


public record ReleaseDoorRoot
{
    [JsonPropertyName("tdc:ReleaseDoor")]
    public TdcReleaseDoor tdcReleaseDoor { get; set; } = new TdcReleaseDoor();

    public ReleaseDoorRoot(string token)
    {
        tdcReleaseDoor = new TdcReleaseDoor(token);
    }
}

public record TdcReleaseDoor
 
{
    /// <summary>
    /// The attribute pins the JSON name to "Token", so renaming the C# property or changing the
    /// serializer's naming policy leaves the body the same.
    /// </summary>
    [JsonPropertyName("Token")]
    public string Token { get; set; } = string.Empty;

    public TdcReleaseDoor()
    {
    }

    public TdcReleaseDoor(string token)
    {
        Token = token;
    }
}
