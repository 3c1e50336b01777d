/*
 * Setting keys for the server address, login and password, two notification options and the switch
 * that shows server events.
 */
namespace dralaria.driver.paxton.module.consts;

internal static class PaxtonProperties
{
    internal const string ServerAdress = "server_adress";
    internal const string ServerLogin = "server_login";
    internal const string ServerPassword = "password";
    internal const string NotifyCorrect = "server_notify_wrong";
    internal const string NotifyError = "server_notify_correct";
    internal const string ShowServerEvents = "server_show_server_events";
}
