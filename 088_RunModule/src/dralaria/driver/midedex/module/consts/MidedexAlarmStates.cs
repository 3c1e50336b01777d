/*
 * Holds alarm state names as string constants, each equal to its own identifier.
 */
namespace dralaria.driver.midedex.module.consts;

internal class MidedexAlarmStates
{
    public const string ACTIVE_FIRES_DZONES = "ACTIVE_FIRES_DZONES";
    public const string MODE_EVACUATION = "MODE_EVACUATION";
    public const string DISCONNECTED = "DISCONNECTED";
}
