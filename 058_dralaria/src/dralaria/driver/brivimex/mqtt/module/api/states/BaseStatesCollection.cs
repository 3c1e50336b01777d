/*
 * Holds shared mode-name string constants; the first four match the middle segment of the mode
 * state keys built in DoorStatesCollection.
 */
namespace dralaria.driver.brivimex.mqtt.module.api.states;

public class BaseStatesCollection
{
    public const string AbsoluteBlockMode = "_ABSOLUTE_BLOCK_MODE_";
    public const string RelativeBlockMode = "_RELATIVE_BLOCK_MODE_";
    public const string EmergencyMode = "_EMERGENCY_MODE_";
    public const string GuardMode = "_GUARD_MODE_";
    public const string LockDirection0 = "_LOCK_DIRECTION0_";
    public const string LockDirection1 = "_LOCK_DIRECTION1_";
}
