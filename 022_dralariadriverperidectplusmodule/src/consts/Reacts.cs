/*
 * Reaction names. Each value equals its identifier. Four of them set a working mode, matching
 * DeviceMode's master, slave, combi master and combi slave members but not WORKING_DEBUG. The rest
 * cover time, outputs, reboot, time sync, arming, disarming and alarm reset.
 */
namespace dralaria.driver.peridect_plus.module.consts;

static class Reacts
{
    internal const string  SET_WORKING_MASTER_MODE = "SET_WORKING_MASTER_MODE";
    internal const string  SET_WORKING_SLAVE_MODE = "SET_WORKING_SLAVE_MODE";
    internal const string  SET_WORKING_COMBI_MASTER_MODE = "SET_WORKING_COMBI_MASTER_MODE";
    internal const string  SET_WORKING_COMBI_SLAVE_MODE = "SET_WORKING_COMBI_SLAVE_MODE";
    internal const string  SET_TIME = "SET_TIME";
    internal const string  SET_OUTPUT = "SET_OUTPUT";
    internal const string  CLEAR_OUTPUT = "CLEAR_OUTPUT";
    internal const string REBOOT = "REBOOT";
    internal const string SYNC_TIME = "SYNC_TIME";
    internal const string ARM = "ARM";
    internal const string DISARM = "DISARM";
    internal const string RESET_ALARM = "RESET_ALARM";
}
