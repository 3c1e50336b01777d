/*
 * Two static lookups describe the states of an NC8K unit. States pairs each state string the
 * driver can set with the key used to display it. GetAlarmLevel turns one of those same strings
 * into an alarm level. Every string that GetAlarmLevel reports as Alarm is also a key of States,
 * so a state taken from the dictionary always classifies by an exact match.
 */
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.brivimex.mqtt.module.api.states;

public class NC8KStatesCollection : BaseStatesCollection
{
    /// <summary>
    /// Every state the driver sets on the unit, with its display key.
    /// </summary>
    public static Dictionary<string, string> States()
    {
        // A new dictionary is built on every call, so a caller that adds or removes entries
        // changes only its own copy. The state strings are the keys and the display keys are the
        // values. For example, the key "BATTERY_LOW" maps to
        // "state_brivimex_mqtt_nc8k_battery_low".
        return new Dictionary<string, string>
        {
            { "DISCONNECTED", "state_brivimex_mqtt_nc8k_disconnected" },
            { "CONNECTED", "state_brivimex_mqtt_nc8k_connected" },
            { "POWER_UNDEFINED", "state_brivimex_mqtt_nc8k_power_undefined" },
            { "POWER_NORMAL", "state_brivimex_mqtt_nc8k_power_normal" },
            { "POWER_FAILURE", "state_brivimex_mqtt_nc8k_power_failure" },
            { "BATTERY_UNDEFINED", "state_brivimex_mqtt_nc8k_battery_undefined" },
            { "BATTERY_NORMAL", "state_brivimex_mqtt_nc8k_battery_normal" },
            { "BATTERY_LOW", "state_brivimex_mqtt_nc8k_battery_low" },
            { "BATTERY_FAILURE", "state_brivimex_mqtt_nc8k_battery_failure" },
            { "ABSOLUTE_BLOCK_MODE_UNDEFINED", "state_brivimex_mqtt_nc8k_abm_undefined" },
            { "ABSOLUTE_BLOCK_MODE_OFF", "state_brivimex_mqtt_nc8k_abm_off" },
            { "ABSOLUTE_BLOCK_MODE_ON", "state_brivimex_mqtt_nc8k_abm_on" },
            { "ABSOLUTE_BLOCK_MODE_SHORTED", "state_brivimex_mqtt_nc8k_abm_shorted" },
            { "ABSOLUTE_BLOCK_MODE_DISCONNECTED", "state_brivimex_mqtt_nc8k_abm_disconnected" },
            { "RELATIVE_BLOCK_MODE_UNDEFINED", "state_brivimex_mqtt_nc8k_rbm_undefined" },
            { "RELATIVE_BLOCK_MODE_OFF", "state_brivimex_mqtt_nc8k_rbm_off" },
            { "RELATIVE_BLOCK_MODE_ON", "state_brivimex_mqtt_nc8k_rbm_on" },
            { "RELATIVE_BLOCK_MODE_SHORTED", "state_brivimex_mqtt_nc8k_rbm_shorted" },
            { "RELATIVE_BLOCK_MODE_DISCONNECTED", "state_brivimex_mqtt_nc8k_rbm_disconnected" },
            { "EMERGENCY_MODE_UNDEFINED", "state_brivimex_mqtt_nc8k_em_undefined" },
            { "EMERGENCY_MODE_OFF", "state_brivimex_mqtt_nc8k_em_off" },
            { "EMERGENCY_MODE_ON", "state_brivimex_mqtt_nc8k_em_on" },
            { "EMERGENCY_MODE_SHORTED", "state_brivimex_mqtt_nc8k_em_shorted" },
            { "EMERGENCY_MODE_DISCONNECTED", "state_brivimex_mqtt_nc8k_em_disconnected" },
            { "FASTLOADMODE_UNDEFINED", "state_brivimex_mqtt_nc8k_fastloadmode_undefined" },
            { "FASTLOADMODE_OFF", "state_brivimex_mqtt_nc8k_fastloadmode_off" },
            { "FASTLOADMODE_ON", "state_brivimex_mqtt_nc8k_fastloadmode_on" },
            { "FASTLOADMODE_SHORTED", "state_brivimex_mqtt_nc8k_fastloadmode_shorted" },
            { "FASTLOADMODE_DISCONNECTED", "state_brivimex_mqtt_nc8k_fastloadmode_disconnected" },
            { "GUARD_MODE_UNDEFINED", "state_brivimex_mqtt_nc8k_gm_undefined" },
            { "GUARD_MODE_OFF", "state_brivimex_mqtt_nc8k_gm_off" },
            { "GUARD_MODE_ON", "state_brivimex_mqtt_nc8k_gm_on" },
            { "GUARD_MODE_SHORTED", "state_brivimex_mqtt_nc8k_gm_shorted" },
            { "GUARD_MODE_DISCONNECTED", "state_brivimex_mqtt_nc8k_gm_disconnected" }
        };
    }

    /// <summary>
    /// Faults, a disconnection and the emergency mode raise an alarm; other states are NONE.
    /// </summary>
    public static AlarmLevel GetAlarmLevel(string state)
    {
        // The switch compares strings ordinally and is case-sensitive. "BATTERY_LOW" gives Alarm,
        // but "battery_low", an unknown string or null falls to default and gives NONE. For the
        // absolute block, relative block, fast load and guard modes, only SHORTED and DISCONNECTED
        // raise an alarm, so GUARD_MODE_ON stays NONE. Of the ON states, only EMERGENCY_MODE_ON is
        // an alarm.
        switch (state)
        {
            case "DISCONNECTED":
            // Only the failure value of power alarms; POWER_UNDEFINED and POWER_NORMAL fall to
            // NONE.
            case "POWER_FAILURE":
            // For the battery, both the low and the failure values alarm, and BATTERY_UNDEFINED
            // and BATTERY_NORMAL do not.
            case "BATTERY_LOW":
            case "BATTERY_FAILURE":
            case "ABSOLUTE_BLOCK_MODE_SHORTED":
            case "ABSOLUTE_BLOCK_MODE_DISCONNECTED":
            case "RELATIVE_BLOCK_MODE_SHORTED":
            case "RELATIVE_BLOCK_MODE_DISCONNECTED":
            case "EMERGENCY_MODE_ON":
            case "EMERGENCY_MODE_SHORTED":
            case "EMERGENCY_MODE_DISCONNECTED":
            case "FASTLOADMODE_SHORTED":
            case "FASTLOADMODE_DISCONNECTED":
            case "GUARD_MODE_SHORTED":
            case "GUARD_MODE_DISCONNECTED":
                return AlarmLevel.Alarm;
            default:
                return AlarmLevel.NONE;
        }
    }
}
