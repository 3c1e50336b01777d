/*
 * Request record carrying a required TKeyData, built on RequestWithToken.
 */
namespace dralaria.driver.bolid.module.api.models;

public record AddKeyRequest : RequestWithToken
{
    public required TKeyData KeyData { get; set; }
}
