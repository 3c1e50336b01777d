/*
 * Two static lookups describe the states of a turnstile unit, with every state string carrying the
 * TURNSTILE_ prefix. States pairs each state with its display key. GetAlarmLevel classifies the
 * same strings. Because of the prefix, an unprefixed string such as the NC8K "DISCONNECTED"
 * matches no case here and comes back as NONE.
 */
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.brivimex.mqtt.module.api.states;

public class TurnstileStatesCollection : BaseStatesCollection
{
    /// <summary>
    /// Every state the driver sets on the unit, with its display key.
    /// </summary>
    public static Dictionary<string, string> States()
    {
        // A fresh dictionary is returned on each call, keyed by the state string and holding the
        // display key. The motion states are CLOSED, OPENDIRECTION0, OPENDIRECTION1, OPEN and
        // BREAKING. After them come five families: the two direction locks, absolute block,
        // relative block and emergency mode. Each family has UNDEFINED, OFF, ON, SHORTED and
        // DISCONNECTED values.
        return new Dictionary<string, string>
        {
            { "TURNSTILE_DISCONNECTED", "state_brivimex_mqtt_ap_turnstile_disconnected" },
            { "TURNSTILE_CONNECTED", "state_brivimex_mqtt_ap_turnstile_connected" },
            { "TURNSTILE_UNDEFINED", "state_brivimex_mqtt_ap_turnstile_undefined" },
            { "TURNSTILE_CLOSED", "state_brivimex_mqtt_ap_turnstile_closed" },
            { "TURNSTILE_OPENDIRECTION0", "state_brivimex_mqtt_ap_turnstile_opendirection0" },
            { "TURNSTILE_OPENDIRECTION1", "state_brivimex_mqtt_ap_turnstile_opendirection1" },
            { "TURNSTILE_OPEN", "state_brivimex_mqtt_ap_turnstile_open" },
            { "TURNSTILE_BREAKING", "state_brivimex_mqtt_ap_turnstile_breaking" },
            { "TURNSTILE_LOCK_DIRECTION0_UNDEFINED", "state_brivimex_mqtt_ap_turnstile_lock_direction0_undefined" },
            { "TURNSTILE_LOCK_DIRECTION0_OFF", "state_brivimex_mqtt_ap_turnstile_lock_direction0_off" },
            { "TURNSTILE_LOCK_DIRECTION0_ON", "state_brivimex_mqtt_ap_turnstile_lock_direction0_on" },
            { "TURNSTILE_LOCK_DIRECTION0_SHORTED", "state_brivimex_mqtt_ap_turnstile_lock_direction0_shorted" },
            { "TURNSTILE_LOCK_DIRECTION0_DISCONNECTED", "state_brivimex_mqtt_ap_turnstile_lock_direction0_disconnected" },
            { "TURNSTILE_LOCK_DIRECTION1_UNDEFINED", "state_brivimex_mqtt_ap_turnstile_lock_direction1_undefined" },
            { "TURNSTILE_LOCK_DIRECTION1_OFF", "state_brivimex_mqtt_ap_turnstile_lock_direction1_off" },
            { "TURNSTILE_LOCK_DIRECTION1_ON", "state_brivimex_mqtt_ap_turnstile_lock_direction1_on" },
            { "TURNSTILE_LOCK_DIRECTION1_SHORTED", "state_brivimex_mqtt_ap_turnstile_lock_direction1_shorted" },
            { "TURNSTILE_LOCK_DIRECTION1_DISCONNECTED", "state_brivimex_mqtt_ap_turnstile_lock_direction1_disconnected" },
            { "TURNSTILE_ABSOLUTE_BLOCK_MODE_UNDEFINED", "state_brivimex_mqtt_ap_turnstile_abm_undefined" },
            { "TURNSTILE_ABSOLUTE_BLOCK_MODE_OFF", "state_brivimex_mqtt_ap_turnstile_abm_off" },
            { "TURNSTILE_ABSOLUTE_BLOCK_MODE_ON", "state_brivimex_mqtt_ap_turnstile_abm_on" },
            { "TURNSTILE_ABSOLUTE_BLOCK_MODE_SHORTED", "state_brivimex_mqtt_ap_turnstile_abm_shorted" },
            { "TURNSTILE_ABSOLUTE_BLOCK_MODE_DISCONNECTED", "state_brivimex_mqtt_ap_turnstile_abm_disconnected" },
            { "TURNSTILE_RELATIVE_BLOCK_MODE_UNDEFINED", "state_brivimex_mqtt_ap_turnstile_rbm_undefined" },
            { "TURNSTILE_RELATIVE_BLOCK_MODE_OFF", "state_brivimex_mqtt_ap_turnstile_rbm_off" },
            { "TURNSTILE_RELATIVE_BLOCK_MODE_ON", "state_brivimex_mqtt_ap_turnstile_rbm_on" },
            { "TURNSTILE_RELATIVE_BLOCK_MODE_SHORTED", "state_brivimex_mqtt_ap_turnstile_rbm_shorted" },
            { "TURNSTILE_RELATIVE_BLOCK_MODE_DISCONNECTED", "state_brivimex_mqtt_ap_turnstile_rbm_disconnected" },
            { "TURNSTILE_EMERGENCY_MODE_UNDEFINED", "state_brivimex_mqtt_ap_turnstile_em_undefined" },
            { "TURNSTILE_EMERGENCY_MODE_OFF", "state_brivimex_mqtt_ap_turnstile_em_off" },
            { "TURNSTILE_EMERGENCY_MODE_ON", "state_brivimex_mqtt_ap_turnstile_em_on" },
            { "TURNSTILE_EMERGENCY_MODE_SHORTED", "state_brivimex_mqtt_ap_turnstile_em_shorted" },
            { "TURNSTILE_EMERGENCY_MODE_DISCONNECTED", "state_brivimex_mqtt_ap_turnstile_em_disconnected" }
        };
    }

    /// <summary>
    /// Faults, a disconnection and the emergency mode raise an alarm; other states are NONE.
    /// </summary>
    public static AlarmLevel GetAlarmLevel(string state)
    {
        // Matching is exact, ordinal and case-sensitive, and null or any unlisted string returns
        // NONE. CLOSED and the OPEN and OPENDIRECTION states return NONE. TURNSTILE_BREAKING is
        // the only motion state that alarms. In the lock and block-mode families, ON and OFF stay
        // NONE, and only SHORTED and DISCONNECTED alarm. In the emergency family, ON alarms as
        // well.
        switch (state)
        {
            case "TURNSTILE_DISCONNECTED":
            // BREAKING is the one motion state listed here; it alarms like the fault states below
            // it.
            case "TURNSTILE_BREAKING":
            case "TURNSTILE_LOCK_DIRECTION0_SHORTED":
            case "TURNSTILE_LOCK_DIRECTION0_DISCONNECTED":
            case "TURNSTILE_LOCK_DIRECTION1_SHORTED":
            case "TURNSTILE_LOCK_DIRECTION1_DISCONNECTED":
            case "TURNSTILE_ABSOLUTE_BLOCK_MODE_SHORTED":
            case "TURNSTILE_ABSOLUTE_BLOCK_MODE_DISCONNECTED":
            case "TURNSTILE_RELATIVE_BLOCK_MODE_SHORTED":
            case "TURNSTILE_RELATIVE_BLOCK_MODE_DISCONNECTED":
            // EMERGENCY_MODE_ON is the one ON value that alarms; the ON values of the lock and
            // block families return NONE.
            case "TURNSTILE_EMERGENCY_MODE_ON":
            case "TURNSTILE_EMERGENCY_MODE_SHORTED":
            case "TURNSTILE_EMERGENCY_MODE_DISCONNECTED":
                return AlarmLevel.Alarm;
            default:
                return AlarmLevel.NONE;
        }
    }
}
