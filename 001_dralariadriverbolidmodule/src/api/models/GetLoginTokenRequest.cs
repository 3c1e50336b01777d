/*
 * Request record holding Login and Md5Passw strings, both required.
 */
namespace dralaria.driver.bolid.module.api.models;

public record GetLoginTokenRequest
{
    public required string Login { get; set; }

    public required string Md5Passw { get; set; }
}
