/*
 * Device reaction names. Each constant equals its own identifier through nameof, so renaming a
 * constant changes the string seen on the bus. IDataBusExtensions.WithReactions registers every
 * one of them.
 */
namespace dralaria.driver.peridect_plus.module.consts;

static class DeviceReacts
{
    internal const string SET_ACTIVE_MASTER_MODE = nameof(SET_ACTIVE_MASTER_MODE);
    internal const string SET_ACTIVE_SLAVE_MODE = nameof(SET_ACTIVE_SLAVE_MODE);
    internal const string SET_ACTIVE_COMBI_MASTER_MODE = nameof(SET_ACTIVE_COMBI_MASTER_MODE);
    internal const string SET_ACTIVE_COMBI_SLAVE_MODE = nameof(SET_ACTIVE_COMBI_SLAVE_MODE);
    internal const string SET_TIME = nameof(SET_TIME);
    internal const string SET_OUTPUT = nameof(SET_OUTPUT);
    internal const string CLEAR_OUTPUT = nameof(CLEAR_OUTPUT);
    internal const string REBOOT = nameof(REBOOT);
    internal const string RESET_ALL_ALERTS = nameof(RESET_ALL_ALERTS);
    internal const string SYNC_TIME = nameof(SYNC_TIME);
}
