/*
 * Record tying a credential to a user and a controller by their Uid strings, and holding its
 * CredentialId, Card and PIN; every property defaults to an empty string.
 */
namespace dralaria.driver.axis.module.models;

public record AxisDBCredential
{
    public string Uid { get; set; } = string.Empty;
    public string CredentialId { get; set; } = string.Empty;
    public string UserUid { get; set; } = string.Empty;
    public string Card { get; set; } = string.Empty;
    public string PIN { get; set; } = string.Empty;
    public string ControllerUid { get; set; } = string.Empty;
}
