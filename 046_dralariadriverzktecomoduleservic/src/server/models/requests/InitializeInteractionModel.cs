/*
 * Answers the opening handshake with OK, then newline-separated protocol version and ping support.
 */
namespace dralaria.driver.zkteco.module.services.server.models.requests;

internal record struct InitializeInteractionModel(string PushProtVer) : IPushMessage
{
    public string GetCommand() => "OK\nPushProtVer=" + PushProtVer + "\nSupportPing=1";
}
