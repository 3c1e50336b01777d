/*
 * Request record carrying a required TKeyData, the same shape as AddKeyRequest.
 */
namespace dralaria.driver.bolid.module.api.models;

public record UpdateKeyDataRequest : RequestWithToken
{
    public required TKeyData KeyData { get; set; }
}
