/*
 * Sends the fixed reply "406"; the static GetText gives it without an instance.
 */
namespace dralaria.driver.zkteco.module.services.server.models.requests;

internal record struct NotRegisteredModel() : IPushMessage
{
    public string GetCommand() => GetText();
    public static string GetText() => "406";
}
