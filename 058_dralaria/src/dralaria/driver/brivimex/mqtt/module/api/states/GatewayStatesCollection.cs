/*
 * Holds the gateway unit's state table and its alarm rule. States pairs every state id with its
 * localization key. The ids fall into groups: connection, an overall operating mode, a lock state
 * and a passage state for each of two directions, and absolute block, relative block and emergency
 * modes. Each of the last three groups has UNDEFINED, OFF, ON, SHORTED and DISCONNECTED.
 * GetAlarmLevel marks which of these ids are alarms. Both members are static and share no state,
 * so they can be called in any order from any thread.
 */
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.brivimex.mqtt.module.api.states;

/// <summary>
/// All members are static, so no instance is needed to use them.
/// </summary>
public class GatewayStatesCollection : BaseStatesCollection
{
    /// <summary>
    /// Every state the driver sets on the unit, with its display key.
    /// </summary>
    public static Dictionary<string, string> States()
    {
        // A new dictionary is built on every call, so a caller may change its copy without
        // affecting others. Because the initializer calls Add, a duplicated id would throw
        // ArgumentException on every call.
        return new Dictionary<string, string>
        {
            { "GATEWAY_DISCONNECTED", "state_brivimex_mqtt_ap_gateway_disconnected" },
            { "GATEWAY_CONNECTED", "state_brivimex_mqtt_ap_gateway_connected" },
            { "GATEWAY_UNDEFINED", "state_brivimex_mqtt_ap_gateway_undefined" },
            { "GATEWAY_IDLE", "state_brivimex_mqtt_ap_gateway_idle" },
            { "GATEWAY_LOCKAGEDIRECTION0", "state_brivimex_mqtt_ap_gateway_lockagedirection0" },
            { "GATEWAY_LOCKAGEDIRECTION1", "state_brivimex_mqtt_ap_gateway_lockagedirection1" },
            { "GATEWAY_CAPTURE", "state_brivimex_mqtt_ap_gateway_capture" },
            { "GATEWAY_OPEN", "state_brivimex_mqtt_ap_gateway_open" },
            { "GATEWAY_BREAKING", "state_brivimex_mqtt_ap_gateway_breaking" },
            { "GATEWAY_LOCKSTATEDIRECTION0_UNDEFINED", "state_brivimex_mqtt_ap_gateway_lockstatedirection0_undefined" },
            { "GATEWAY_LOCKSTATEDIRECTION0_OFF", "state_brivimex_mqtt_ap_gateway_lockstatedirection0_off" },
            { "GATEWAY_LOCKSTATEDIRECTION0_ON", "state_brivimex_mqtt_ap_gateway_lockstatedirection0_on" },
            { "GATEWAY_LOCKSTATEDIRECTION0_SHORTED", "state_brivimex_mqtt_ap_gateway_lockstatedirection0_shorted" },
            { "GATEWAY_LOCKSTATEDIRECTION0_DISCONNECTED", "state_brivimex_mqtt_ap_gateway_lockstatedirection0_disconnected" },
            { "GATEWAY_LOCKSTATEDIRECTION1_UNDEFINED", "state_brivimex_mqtt_ap_gateway_lockstatedirection1_undefined" },
            { "GATEWAY_LOCKSTATEDIRECTION1_OFF", "state_brivimex_mqtt_ap_gateway_lockstatedirection1_off" },
            { "GATEWAY_LOCKSTATEDIRECTION1_ON", "state_brivimex_mqtt_ap_gateway_lockstatedirection1_on" },
            { "GATEWAY_LOCKSTATEDIRECTION1_SHORTED", "state_brivimex_mqtt_ap_gateway_lockstatedirection1_shorted" },
            { "GATEWAY_LOCKSTATEDIRECTION1_DISCONNECTED", "state_brivimex_mqtt_ap_gateway_lockstatedirection1_disconnected" },
            { "GATEWAY_STATEDIRECTION0_UNDEFINED", "state_brivimex_mqtt_ap_gateway_statedirection0_undefined" },
            { "GATEWAY_STATEDIRECTION0_CLOSED", "state_brivimex_mqtt_ap_gateway_statedirection0_closed" },
            { "GATEWAY_STATEDIRECTION0_OPEN", "state_brivimex_mqtt_ap_gateway_statedirection0_open" },
            { "GATEWAY_STATEDIRECTION0_BREAKING", "state_brivimex_mqtt_ap_gateway_statedirection0_breaking" },
            { "GATEWAY_STATEDIRECTION1_UNDEFINED", "state_brivimex_mqtt_ap_gateway_statedirection1_undefined" },
            { "GATEWAY_STATEDIRECTION1_CLOSED", "state_brivimex_mqtt_ap_gateway_statedirection1_closed" },
            { "GATEWAY_STATEDIRECTION1_OPEN", "state_brivimex_mqtt_ap_gateway_statedirection1_open" },
            { "GATEWAY_STATEDIRECTION1_BREAKING", "state_brivimex_mqtt_ap_gateway_statedirection1_breaking" },
            { "GATEWAY_ABSOLUTE_BLOCK_MODE_UNDEFINED", "state_brivimex_mqtt_ap_gateway_abm_undefined" },
            { "GATEWAY_ABSOLUTE_BLOCK_MODE_OFF", "state_brivimex_mqtt_ap_gateway_abm_off" },
            { "GATEWAY_ABSOLUTE_BLOCK_MODE_ON", "state_brivimex_mqtt_ap_gateway_abm_on" },
            { "GATEWAY_ABSOLUTE_BLOCK_MODE_SHORTED", "state_brivimex_mqtt_ap_gateway_abm_shorted" },
            { "GATEWAY_ABSOLUTE_BLOCK_MODE_DISCONNECTED", "state_brivimex_mqtt_ap_gateway_abm_disconnected" },
            { "GATEWAY_RELATIVE_BLOCK_MODE_UNDEFINED", "state_brivimex_mqtt_ap_gateway_rbm_undefined" },
            { "GATEWAY_RELATIVE_BLOCK_MODE_OFF", "state_brivimex_mqtt_ap_gateway_rbm_off" },
            { "GATEWAY_RELATIVE_BLOCK_MODE_ON", "state_brivimex_mqtt_ap_gateway_rbm_on" },
            { "GATEWAY_RELATIVE_BLOCK_MODE_SHORTED", "state_brivimex_mqtt_ap_gateway_rbm_shorted" },
            { "GATEWAY_RELATIVE_BLOCK_MODE_DISCONNECTED", "state_brivimex_mqtt_ap_gateway_rbm_disconnected" },
            { "GATEWAY_EMERGENCY_MODE_UNDEFINED", "state_brivimex_mqtt_ap_gateway_em_undefined" },
            { "GATEWAY_EMERGENCY_MODE_OFF", "state_brivimex_mqtt_ap_gateway_em_off" },
            { "GATEWAY_EMERGENCY_MODE_ON", "state_brivimex_mqtt_ap_gateway_em_on" },
            { "GATEWAY_EMERGENCY_MODE_SHORTED", "state_brivimex_mqtt_ap_gateway_em_shorted" },
            { "GATEWAY_EMERGENCY_MODE_DISCONNECTED", "state_brivimex_mqtt_ap_gateway_em_disconnected" }
        };
    }

    /// <summary>
    /// Faults, a disconnection and the emergency mode raise an alarm; other states are NONE.
    /// </summary>
    public static AlarmLevel GetAlarmLevel(string state)
    {
        // Matching is exact and case-sensitive. A lower-case id or a null state falls to the
        // default and returns NONE.
        switch (state)
        {
            case "GATEWAY_DISCONNECTED":
            // Among the overall modes only BREAKING alarms. The per-direction
            // STATEDIRECTION0_BREAKING and STATEDIRECTION1_BREAKING are not listed, so they return
            // NONE.
            case "GATEWAY_BREAKING":
            // For both lock directions only the wiring faults alarm. OFF, ON and UNDEFINED do not.
            case "GATEWAY_LOCKSTATEDIRECTION0_SHORTED":
            case "GATEWAY_LOCKSTATEDIRECTION0_DISCONNECTED":
            case "GATEWAY_LOCKSTATEDIRECTION1_SHORTED":
            case "GATEWAY_LOCKSTATEDIRECTION1_DISCONNECTED":
            // Block modes alarm only when shorted or disconnected, so switching a block mode ON
            // gives NONE.
            case "GATEWAY_ABSOLUTE_BLOCK_MODE_SHORTED":
            case "GATEWAY_ABSOLUTE_BLOCK_MODE_DISCONNECTED":
            case "GATEWAY_RELATIVE_BLOCK_MODE_SHORTED":
            case "GATEWAY_RELATIVE_BLOCK_MODE_DISCONNECTED":
            // Emergency mode differs from the block modes: ON alarms as well as the two faults.
            case "GATEWAY_EMERGENCY_MODE_ON":
            case "GATEWAY_EMERGENCY_MODE_SHORTED":
            case "GATEWAY_EMERGENCY_MODE_DISCONNECTED":
                return AlarmLevel.Alarm;
            // Every other id returns NONE, including CONNECTED, all UNDEFINED states and ids that
            // are absent from States.
            default:
                return AlarmLevel.NONE;
        }
    }
}
