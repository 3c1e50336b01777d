/*
 * Accepts a registration by sending newline-separated settings in which only the push version,
 * session id and registry code vary. TransTimes and TransTables separate their items with tabs.
 */
namespace dralaria.driver.zkteco.module.services.server.models.requests;

internal record struct RegisteredModel(
    string PushVersion,
    string SessionId,
    string RegistryCode) : IPushMessage
{
    public string GetCommand() =>
        $"registry=ok\nRegistryCode={RegistryCode}\nServerVersion=1.0.0\nServerName=DralaRia\nPushVersion={PushVersion}\n" +
        $"ErrorDelay=15\nRequestDelay=1\nTransTimes=00:00\t14:30\nTransInterval=1\n" +
        $"TransTables=User\tTransaction\nSessionID={SessionId}\nRealtime=1\nTimeoutSec=10";
}
