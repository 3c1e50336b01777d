/*
 * System states start at 1, so the default value 0 matches none of them.
 */
namespace dralaria.driver.honeywell.module.consts;

public enum SystemState
{
    SS_ONLINE = 1,
    SS_PROGRAMMING = 2,
    SS_DOWNLOADING = 3,
    SS_OFFLINE = 4
}
