/*
 * Action names; nameof makes each value equal to its constant's name.
 */
namespace dralaria.driver.bacnet_server.module.consts
{
    static class DriverActions
    {
        public const string SET_ONLINE = nameof(SET_ONLINE);
        public const string SET_OFFLINE = nameof(SET_OFFLINE);
    }
}
