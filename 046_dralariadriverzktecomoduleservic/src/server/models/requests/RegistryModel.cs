/*
 * Sends the registry code as a single "RegistryCode=" line.
 */
namespace dralaria.driver.zkteco.module.services.server.models.requests;

internal record struct RegistryModel(string RegistryCode) : IPushMessage
{
    public string GetCommand() => "RegistryCode=" + RegistryCode;
}
