/*
 * Defines the door state keys and classifies them by severity. States() gives every key with its
 * lower-case identifier string, grouped into connection, door, lock and four mode groups. Each of
 * the block and emergency modes has UNDEFINED, OFF, ON, SHORTED and DISCONNECTED keys, while the
 * guard mode has UNDEFINED, DISARMED, ARMED and ALARM. GetAlarmLevel works from its own hard-coded
 * key list and does not read States(), so a new key must be added to both to be raised as an
 * alarm.
 */
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.brivimex.mqtt.module.api.states;

public class DoorStatesCollection : BaseStatesCollection
{
    /// <summary>
    /// Описание всех состояний устройства
    /// </summary>
    /// <returns>Описание всех состояний устройства</returns>
    public static Dictionary<string, string> States()
    {
        // A new dictionary is built on every call, so callers may change their copy without
        // affecting others. The initializer calls Add, so a duplicated key would throw
        // ArgumentException at runtime.
        return new Dictionary<string, string>
        {
            //Общие сосстояния
            { "DOOR_DISCONNECTED", "state_brivimex_mqtt_ap_door_disconnected" },
            { "DOOR_CONNECTED", "state_brivimex_mqtt_ap_door_connected" },
            { "DOOR_UNDEFINED", "state_brivimex_mqtt_ap_door_undefined" },
            //Состояния замка
            { "DOOR_CLOSED", "state_brivimex_mqtt_ap_door_closed" },
            { "DOOR_OPEN", "state_brivimex_mqtt_ap_door_open" },
            { "DOOR_BREAKING", "state_brivimex_mqtt_ap_door_breaking" },
            //Состояния физического запора
            { "DOOR_LOCK_UNDEFINED", "state_brivimex_mqtt_ap_door_lock_undefined" },
            { "DOOR_LOCK_OFF", "state_brivimex_mqtt_ap_door_lock_off" },
            { "DOOR_LOCK_ON", "state_brivimex_mqtt_ap_door_lock_on" },
            { "DOOR_LOCK_SHORTED", "state_brivimex_mqtt_ap_door_lock_shorted" },
            { "DOOR_LOCK_DISCONNECTED", "state_brivimex_mqtt_ap_door_lock_disconnected" },
            //Состояния режима полной блокировки
            { "DOOR_ABSOLUTE_BLOCK_MODE_UNDEFINED", "state_brivimex_mqtt_ap_door_abm_undefined" },
            { "DOOR_ABSOLUTE_BLOCK_MODE_OFF", "state_brivimex_mqtt_ap_door_abm_off" },
            { "DOOR_ABSOLUTE_BLOCK_MODE_ON", "state_brivimex_mqtt_ap_door_abm_on" },
            { "DOOR_ABSOLUTE_BLOCK_MODE_SHORTED", "state_brivimex_mqtt_ap_door_abm_shorted" },
            { "DOOR_ABSOLUTE_BLOCK_MODE_DISCONNECTED", "state_brivimex_mqtt_ap_door_abm_disconnected" },
            //Состояния режима частичной блокировки
            { "DOOR_RELATIVE_BLOCK_MODE_UNDEFINED", "state_brivimex_mqtt_ap_door_rbm_undefined" },
            { "DOOR_RELATIVE_BLOCK_MODE_OFF", "state_brivimex_mqtt_ap_door_rbm_off" },
            { "DOOR_RELATIVE_BLOCK_MODE_ON", "state_brivimex_mqtt_ap_door_rbm_on" },
            { "DOOR_RELATIVE_BLOCK_MODE_SHORTED", "state_brivimex_mqtt_ap_door_rbm_shorted" },
            { "DOOR_RELATIVE_BLOCK_MODE_DISCONNECTED", "state_brivimex_mqtt_ap_door_rbm_disconnected" },
            //Состояния аварийного режима
            { "DOOR_EMERGENCY_MODE_UNDEFINED", "state_brivimex_mqtt_ap_door_em_undefined" },
            { "DOOR_EMERGENCY_MODE_OFF", "state_brivimex_mqtt_ap_door_em_off" },
            { "DOOR_EMERGENCY_MODE_ON", "state_brivimex_mqtt_ap_door_em_on" },
            { "DOOR_EMERGENCY_MODE_SHORTED", "state_brivimex_mqtt_ap_door_em_shorted" },
            { "DOOR_EMERGENCY_MODE_DISCONNECTED", "state_brivimex_mqtt_ap_door_em_disconnected" },
            //Состояния GUARD режима
            { "DOOR_GUARD_MODE_UNDEFINED", "state_brivimex_mqtt_ap_door_gm_undefined" },
            { "DOOR_GUARD_MODE_DISARMED", "state_brivimex_mqtt_ap_door_gm_disarmed" },
            { "DOOR_GUARD_MODE_ARMED", "state_brivimex_mqtt_ap_door_gm_armed" },
            { "DOOR_GUARD_MODE_ALARM", "state_brivimex_mqtt_ap_door_gm_alarm" }
        };
    }

    /// <summary>
    /// Получить AlarmLevel по ключу состояния
    /// </summary>
    /// <param name="state">Ключ состояния</param>
    /// <returns>AlarmLevel по ключу состояния</returns>
    public static AlarmLevel GetAlarmLevel(string state)
    {
        // Matching is exact and case-sensitive. Null, unknown keys and keys spelled differently
        // fall to default and return NONE instead of failing.
        switch (state)
        {
            // The alarm set is mostly SHORTED and DISCONNECTED faults, plus a forced door and a
            // guard alarm. Among the ON states, only the emergency mode is an alarm. For example,
            // "DOOR_EMERGENCY_MODE_ON" returns Alarm, while "DOOR_LOCK_ON" and
            // "DOOR_ABSOLUTE_BLOCK_MODE_ON" reach default and return NONE.
            case "DOOR_BREAKING":
            case "DOOR_DISCONNECTED":
            case "DOOR_LOCK_SHORTED":
            case "DOOR_GUARD_MODE_ALARM":
            case "DOOR_EMERGENCY_MODE_DISCONNECTED":
            case "DOOR_RELATIVE_BLOCK_MODE_SHORTED":
            case "DOOR_ABSOLUTE_BLOCK_MODE_SHORTED":
            case "DOOR_EMERGENCY_MODE_SHORTED":
            case "DOOR_EMERGENCY_MODE_ON":
            case "DOOR_LOCK_DISCONNECTED":
            case "DOOR_RELATIVE_BLOCK_MODE_DISCONNECTED":
            case "DOOR_ABSOLUTE_BLOCK_MODE_DISCONNECTED":
                return AlarmLevel.Alarm;
            default:
                return AlarmLevel.NONE;
        }
    }
}
