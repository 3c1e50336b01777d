/*
 * Translates one driver's numeric device types, message codes and user action ids into the string
 * and integer identifiers the rest of the module uses. Device types become internal type names.
 * Each event code is looked up in a table picked by device type, and GetFallbackEventString from
 * the base class gives a kind-based name when no table or entry matches. Commands go the other
 * way: an action id becomes a device command code, or -1 when the pair is not supported, and
 * GetCommandParameter supplies the card number that the SEND_CARD_CODE action carries. The class
 * holds no state, so each result depends only on its arguments.
 */
using TelnoLio.Taurus.Roles.BWebApi.Grpc.Messages.Services;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.bastion3.module.protocolmapper;

public class ElsysProtocolMapper : ProtocolMapperBase
{
    /// <summary>
    /// MapperFactory keys its dictionary on this value, so no other registered mapper may report
    /// the same id, and GetMapper returns this mapper only for a driver id equal to the ELSYS
    /// member cast to int.
    /// </summary>
    public override int DriverId => (int)ExternalDrivers.ELSYS;

    /// <summary>
    /// Unlisted device types, JOURNALS among them, fall to the generic AX_BASTION3_DEVICE name. The
    /// mapping is not one-to-one: STAFF_COUNTER_SECURITY_ZONES and
    /// EVACUATION_COUNTER_SECURITY_ZONES both yield AX_BASTION3_ELSYS_GROUP, so the internal type
    /// alone cannot tell them apart. ALARM_LOOP_SENSOR and PARTITION_SECURITY_ZONES take the ALT_
    /// variants of the sensor and partition names.
    /// </summary>
    public override string GetInternalType(int deviceType) => deviceType switch
    {
        (int)DeviceType.SERVICE => "AX_BASTION3_ELSYS_SERVICE",
        (int)DeviceType.CONTROLLER => "AX_BASTION3_ELSYS_CONTROLLER",
        (int)DeviceType.NET_CONTROLLER => "AX_BASTION3_ELSYS_NET_CONTROLLER",
        (int)DeviceType.DOOR => "AX_BASTION3_ELSYS_DOOR",
        (int)DeviceType.GATE => "AX_BASTION3_ELSYS_GATE",
        (int)DeviceType.TURNSTILE_EL => "AX_BASTION3_ELSYS_TURNSTILE",
        (int)DeviceType.READER => "AX_BASTION3_ELSYS_READER",
        (int)DeviceType.SENSOR => "AX_BASTION3_ELSYS_SENSOR",
        (int)DeviceType.NO_BYPASS_SENSOR => "AX_BASTION3_ELSYS_NO_BYPASS_SENSOR",
        (int)DeviceType.ALARM_LOOP_SENSOR => "AX_BASTION3_ELSYS_ALT_SENSOR",
        (int)DeviceType.RELAY => "AX_BASTION3_ELSYS_RELAY",
        (int)DeviceType.PARTITION_ALARM_ZONES => "AX_BASTION3_ELSYS_PARTITION",
        (int)DeviceType.PARTITION_SECURITY_ZONES => "AX_BASTION3_ELSYS_ALT_PARTITION",
        (int)DeviceType.STAFF_COUNTER_SECURITY_ZONES => "AX_BASTION3_ELSYS_GROUP",
        (int)DeviceType.EVACUATION_COUNTER_SECURITY_ZONES => "AX_BASTION3_ELSYS_GROUP",
        _ => "AX_BASTION3_DEVICE"
    };

    /// <summary>
    /// The same message code means different things per device type, so the device type picks the
    /// table first and the code is looked up only inside it: code 1 yields ACCESS_IN for a door,
    /// POWER_OFF for a controller, CABLE_BREAK for a sensor and TURNED_ON for a relay. Each branch
    /// returns, so at most one table is consulted. A code missing from the chosen table, or a
    /// device type with no table, goes to GetFallbackEventString, which looks only at kind, so the
    /// result is never null.
    /// </summary>
    public override string GetEventString(int deviceType, MessageKind kind, int messageCode)
    {
        // JOURNALS has no table of its own: only code 240 is named here, and any other JOURNALS
        // code passes every later check and reaches the kind fallback at the end.
        if (deviceType == (int)DeviceType.JOURNALS && messageCode == 240) return "NO_LICENSES";
        
        // Doors, gates and electronic turnstiles share one event table, even though GetCommandCode
        // gives each of them its own set of action ids.
        bool isDoor = deviceType is 
            (int)DeviceType.DOOR or 
            (int)DeviceType.GATE or 
            (int)DeviceType.TURNSTILE_EL;

        if (isDoor)
        {
            // Many codes collapse into three results, ACCESS_IN, ACCESS_OUT1 or ACCESS_DENIED,
            // while the rest get individual names. A switch expression rejects at compile time a
            // constant already handled by an earlier arm, so a code can sit in only one group.
            // Gaps matter: code 22 is in no group and has no arm, so a door reporting 22 with kind
            // Fault yields FAULT. Codes 160 and 161 are ACCESS_DENIED here but CASE_OPENED and
            // PIN_GUESSING for a reader.
            return messageCode switch
            {
                1 or 2 or 56 or 58 or 62 or 75 or 81 or
                83 or 115 or 117 or 123 or 136 or 138 or 1000 =>
                    "ACCESS_IN",
                3 or 4 or 55 or 57 or 59 or 63 or 76 or 82 or
                99 or 116 or 118 or 124 or 137 or 139 or 1001 =>
                    "ACCESS_OUT1",
                12 or 13 or 14 or 15 or 16 or 17 or 18 or 19 or 20 or 21 or
                23 or
                34 or 35 or 36 or 37 or 38 or 39 or 40 or 41 or 42 or 43 or
                45 or 64 or 65 or
                119 or 120 or 121 or 122 or
                126 or 127 or 128 or 129 or
                160 or 161 or
                1002 or 1003 or 1004 or 1005 =>
                    "ACCESS_DENIED",
                5 => "DEVICE_UNLOCKED",
                6 => "DEVICE_FORCED",
                7 => "DEVICE_HELD",
                8 => "DEVICE_CLOSED",
                9 => "DEVICE_OPENED",
                10 => "SENSOR_SHORT_CIRCUIT",
                11 => "SENSOR_CABLE_BREAK",
                24 => "FIRST_CARD_PRESENTED_IN",
                25 => "SECOND_CARD_PRESENTED_IN",
                26 => "THIRD_CARD_PRESENTED_IN",
                27 => "ACTION_1_IN",
                28 => "ACTION_2_IN",
                29 => "ACTION_3_IN",
                30 => "ARMED_BY_READER_IN",
                31 => "DISARMED_BY_READER_IN",
                46 => "FIRST_CARD_PRESENTED_OUT",
                47 => "SECOND_CARD_PRESENTED_OUT",
                48 => "THIRD_CARD_PRESENTED_OUT",
                49 => "ACTION_1_OUT",
                50 => "ACTION_2_OUT",
                51 => "ACTION_3_OUT",
                52 => "ARMED_BY_READER_OUT",
                53 => "DISARMED_BY_READER_OUT",
                60 => "ACCESS_CONFIRM_REQUIRED_IN",
                61 => "ACCESS_CONFIRM_REQUIRED_OUT",
                66 => "CONFIRM_MODE_RESET_IN",
                67 => "CONFIRM_MODE_RESET_OUT",
                68 => "LOCKED",
                69 => "UNLOCKED",
                70 => "NORMAL_MODE",
                71 => "LOCKED_OUT",
                72 => "UNLOCKED_OUT",
                73 => "NORMAL_MODE_OUT",
                74 => "SENSOR_FAULT",
                77 => "DEVICE_AJAR",
                78 => "CMD_OPEN_RECEIVED",
                79 => "CMD_CLOSE_RECEIVED",
                80 => "CMD_STOP_RECEIVED",
                130 => "ARMED",
                131 => "DISARMED",
                132 => "ARMING_FAILED",
                133 => "ARMING_DELAY",
                134 => "ALARM_ENTRY_ZONE",
                135 => "ALARM",
                140 => "STAFF_COUNT_CHANGED",
                141 => "STAFF_COUNT_AL_CHANGED",
                142 => "CARD_HELD_IN",
                143 => "CARD_HELD_OUT",
                144 => "CARD_RELEASED_IN",
                145 => "CARD_RELEASED_OUT",
                146 => "PASS_NOT_COMPLETED_IN",
                147 => "PASS_NOT_COMPLETED_OUT",
                148 => "USER_IDENTIFIED_IN",
                149 => "USER_IDENTIFIED_OUT",
                152 => "READER_COMM_RESTORED_IN",
                153 => "READER_COMM_RESTORED_OUT",
                154 => "READER_COMM_LOST_IN",
                155 => "READER_COMM_LOST_OUT",
                _ => GetFallbackEventString(kind)
            };
        }
        
        // For plain controllers, codes 1 to 11 read the same as in the NET_CONTROLLER table, but
        // past 11 the two tables differ: 33 has an entry only for NET_CONTROLLER, and 58 has one
        // only here.
        if (deviceType == (int)DeviceType.CONTROLLER)
        {
            return messageCode switch
            {
                1 => "POWER_OFF",
                2 => "POWER_ON",
                3 => "CONFIG_CLEARED",
                4 => "DB_CORRUPTED",
                5 => "SOFTWARE_RESET",
                6 => "HARDWARE_RESET",
                7 => "WATCHDOG_RESET",
                8 => "CASE_OPENED",
                9 => "CASE_CLOSED",
                10 => "COMM_LOST",
                11 => "COMM_RESTORED",
                12 => "AC_POWER_FAILED",
                13 => "AC_POWER_RESTORED",
                19 => "CONTROLLER_MSG",
                20 => "COUNTER_EQUAL",
                21 => "COUNTER_EQUAL_INC",
                22 => "COUNTER_EQUAL_DEC",
                23 => "APB_RESET",
                37 => "BATTERY_LOW",
                38 => "BATTERY_NORMAL",
                39 => "EVENTS_BUFFER_RESTORED",
                40 => "EVENTS_BUFFER_RESTORED_PARTIALLY",
                41 => "MB_IP_COMM_LOST",
                42 => "MB_IP_COMM_RESTORED",
                43 => "RAM_MODULE_FAULT",
                58 => "DENIED_NO_RIGHTS",
                59 => "USER_IDENTIFIED",
                60 => "ARMED_BY_READER",
                61 => "DISARMED_BY_READER",
                62 => "WEB_IDENTIFICATION",
                63 => "READER_COMM_LOST",
                64 => "READER_COMM_RESTORED",
                65 => "ADLS1_FAULT",
                66 => "ADLS2_FAULT",
                67 => "ADLS1_RESTORED",
                68 => "ADLS2_RESTORED",
                69 => "RING_TOPOLOGY_VIOLATED",
                70 => "RING_TOPOLOGY_RESTORED",
                71 => "WEB_CLIENT_DISCONNECTED",
                72 => "WEB_CLIENT_CONNECTED",
                73 => "WRONG_PIN",
                75 => "FIRMWARE_UPDATED_BY_USER",
                76 => "NETWORK_PARAMS_CHANGED_BY_USER",
                77 => "INIT_ERROR_BY_USER",
                78 => "INIT_BY_USER",
                81 => "PIN_GUESSING_ALARM",
                126 => "DENIED_BLOCKED",
                127 => "DENIED_UNKNOWN_CARD",
                _ => GetFallbackEventString(kind)
            };
        }
        
        // All three sensor types share this table, so codes 19 and 20 produce BYPASSED and
        // UNBYPASSED for NO_BYPASS_SENSOR too, although GetCommandCode accepts only ARM and DISARM
        // for that type.
        if (deviceType is (int)DeviceType.NO_BYPASS_SENSOR or (int)DeviceType.SENSOR or (int)DeviceType.ALARM_LOOP_SENSOR)
        {
            return messageCode switch
            {
                1 => "CABLE_BREAK",
                2 => "SHORT_CIRCUIT",
                3 => "NORMAL_READY",
                4 => "NOT_READY",
                5 => "ARMED",
                6 => "ALARM",
                7 => "ZONE_HELD",
                8 => "ARMING_FAILED",
                9 => "DISARMED",
                10 => "FAULT",
                11 => "ARMING_DELAY",
                12 => "ARMING_DELAY_NOT_READY",
                13 => "ALARM_DELAY_STARTED",
                14 => "CASE_OPENED",
                15 => "CASE_CLOSED",
                16 => "COMM_LOST",
                17 => "COMM_RESTORED",
                18 => "CONFIG_ERROR",
                19 => "BYPASSED",
                20 => "UNBYPASSED",
                _ => GetFallbackEventString(kind)
            };
        }
        
        // Relay codes run from 1 to 11 without gaps, and code 12 or above falls back on kind.
        if (deviceType == (int)DeviceType.RELAY)
        {
            return messageCode switch
            {
                1 => "TURNED_ON",
                2 => "TURNED_OFF",
                3 => "FORMULA_WORK_FINISHED",
                4 => "FORMULA_WORK_STARTED",
                5 => "CASE_OPENED",
                6 => "CASE_CLOSED",
                7 => "COMM_LOST",
                8 => "COMM_RESTORED",
                9 => "CONFIG_ERROR",
                10 => "FAULT",
                11 => "OUTPUT_NORMAL",
                _ => GetFallbackEventString(kind)
            };
        }
        
        // Both partition types share one table. Codes 19 to 25 have no entry, so code 20 with kind
        // Info, for example, yields INFO.
        if (deviceType == (int)DeviceType.PARTITION_ALARM_ZONES || deviceType == (int)DeviceType.PARTITION_SECURITY_ZONES)
        {
            return messageCode switch
            {
                1 => "ARMED",
                2 => "DISARMED",
                3 => "ARMING_FAILED",
                4 => "ARMING_WITH_DELAY",
                5 => "ALARM_ENTRY_ZONE",
                6 => "ALARM",
                7 => "FAULT",
                8 => "ARMED_PARTIALLY",
                9 => "ARM_REQUESTED",
                10 => "DISARM_REQUESTED",
                11 => "ARMING_FAILED_HW",
                12 => "DISARM_FAILED_HW",
                13 => "CONTROL_UNAVAILABLE",
                14 => "DENIED_NO_RIGHTS_TO_ARM",
                15 => "DENIED_NO_RIGHTS_TO_DISARM",
                16 => "ARMED_BY_USER",
                17 => "DISARMED_BY_USER",
                18 => "ARMING_FAILED_BY_USER",
                26 => "ARM_CONFIRMED",
                27 => "DISARM_CONFIRMED",
                28 => "ARM_DENIED",
                29 => "DISARM_DENIED",
                _ => GetFallbackEventString(kind)
            };
        }
        
        // Reader codes are sparse and reuse numbers that mean other things in other tables: 81
        // here is SEC_PROFILE_WRITTEN, while a controller's 81 is PIN_GUESSING_ALARM, and a door's
        // 152 carries an _IN suffix that this table's COMM_RESTORED lacks.
        if (deviceType == (int)DeviceType.READER)
        {
            return messageCode switch
            {
                15 => "DENIED_UNKNOWN_CARD",
                18 => "DENIED_BLOCKED",
                20 => "DENIED_NO_RIGHTS",
                30 => "ARMED_BY_READER",
                31 => "DISARMED_BY_READER",
                75 => "FIRMWARE_UPDATED_BY_USER",
                77 => "INIT_ERROR_BY_USER",
                78 => "INIT_BY_USER",
                81 => "SEC_PROFILE_WRITTEN",
                82 => "SEC_PROFILE_WRITE_ERROR",
                148 => "USER_IDENTIFIED",
                150 => "WEB_IDENTIFICATION",
                152 => "COMM_RESTORED",
                154 => "COMM_LOST",
                155 => "CAMERA_COMM_RESTORED",
                156 => "CAMERA_COMM_LOST",
                157 => "POWER_RESTORED",
                158 => "POWER_FAILED",
                159 => "ZONE_TAMPER_RESTORED",
                160 => "CASE_OPENED",
                161 => "PIN_GUESSING",
                162 => "CLONE_CARD_DETECTED",
                163 => "TWO_FACTOR_ERROR",
                _ => GetFallbackEventString(kind)
            };
        }
        
        // Service codes form two runs, 1 to 5 and 42 to 64, and any code from 6 to 41 goes to the
        // kind fallback.
        if (deviceType == (int)DeviceType.SERVICE)
        {
            return messageCode switch
            {
                1 => "CONFIG_RUNNER_STARTED_BY_USER",
                2 => "TIME_SYNC_STARTED_BY_USER",
                3 => "INTEGRATION_SERVICE_INIT_BY_USER",
                4 => "CONFIG_SAVED_BY_USER",
                5 => "CONFIG_RUNNER_STOPPED_BY_USER",
                42 => "TIME_SYNC_ERROR",
                43 => "CONFIG_CHANGED",
                44 => "INIT_CARDS_STARTED",
                45 => "INIT_CARDS_SUCCESS",
                46 => "INIT_CARDS_ERROR",
                47 => "INIT_APB_STARTED",
                48 => "INIT_APB_SUCCESS",
                49 => "INIT_APB_ERROR",
                50 => "INIT_OPS_STARTED",
                51 => "INIT_OPS_SUCCESS",
                52 => "INIT_OPS_ERROR",
                53 => "INIT_KSK_CARDS_STARTED",
                54 => "INIT_KSK_CARDS_SUCCESS",
                55 => "INIT_KSK_CARDS_ERROR",
                56 => "COMM_RESTORED",
                57 => "COMM_LOST",
                58 => "CONNECTION_ERROR",
                59 => "DISCONNECTED",
                60 => "INIT_CARDS_CANCELED",
                61 => "INIT_APB_CANCELED",
                62 => "INIT_OPS_CANCELED",
                63 => "INIT_KSK_CARDS_CANCELED",
                64 => "CARD_LENGTH_MISMATCH",
                _ => GetFallbackEventString(kind)
            };
        }
        
        // NET_CONTROLLER gets event names here but has no branch in GetCommandCode, which
        // therefore returns -1 for every action id sent to it.
        if (deviceType == (int)DeviceType.NET_CONTROLLER)
        {
            return messageCode switch
            {
                1 => "POWER_OFF",
                2 => "POWER_ON",
                3 => "CONFIG_CLEARED",
                4 => "DB_CORRUPTED",
                5 => "SOFTWARE_RESET",
                6 => "HARDWARE_RESET",
                7 => "WATCHDOG_RESET",
                8 => "CASE_OPENED",
                9 => "CASE_CLOSED",
                10 => "COMM_LOST",
                11 => "COMM_RESTORED",
                33 => "MODE_MULTIMASTER_ON",
                34 => "MODE_MASTER_SLAVE_ON",
                35 => "MODE_UDP_ON",
                36 => "MODE_UDP_OFF",
                44 => "NET_GROUP_EXCHANGE_ON",
                45 => "NET_GROUP_EXCHANGE_OFF",
                75 => "FIRMWARE_UPDATED_BY_USER",
                76 => "NETWORK_PARAMS_CHANGED_BY_USER",
                77 => "INIT_HW_ERROR_BY_USER",
                78 => "INIT_HW_BY_USER",
                79 => "INIT_OPS_ERROR_BY_USER",
                80 => "INIT_OPS_BY_USER",
                _ => GetFallbackEventString(kind)
            };
        }
        
        // Reached by device types with no table: both counter types, JOURNALS codes other than
        // 240, and any type not named above.
        return GetFallbackEventString(kind);
    }

    /// <summary>
    /// Returns -1 both for a device type without commands, such as SERVICE, NET_CONTROLLER or the
    /// counter types, and for an action id that the type does not accept. Action ids match exactly
    /// and case-sensitively, and a null actionId falls to the discard arm. One id can map
    /// differently per type: NORMAL_MODE gives DeviceCommand.NORMAL_MODE for doors and gates but
    /// ReaderCommands.NORMAL_MODE for readers. A door opens with OPEN_DOOR and a gate with OPEN,
    /// sensors bypass with BYPASSED but reverse it with UNBYPASS, and turnstile ids carry _IN, _OUT
    /// or _TOTAL suffixes.
    /// </summary>
    public override int GetCommandCode(int deviceType, string actionId) => deviceType switch
    {
        (int)DeviceType.DOOR => actionId switch
        {
            "OPEN_DOOR" => (int)DeviceCommand.OPEN,
            "BLOCK_DOOR" => (int)DeviceCommand.LOCK_BY_BUTTON,
            "NORMAL_MODE" => (int)DeviceCommand.NORMAL_MODE,
            "UNLOCK_DOOR" => (int)DeviceCommand.UNLOCK,
            "CONFIRM_ACCESS" => (int)DeviceCommand.ACCESS_CONFIRM,
            "DENY_ACCESS" => (int)DeviceCommand.ACCESS_DENIED,
            _ => -1
        },
        (int)DeviceType.GATE => actionId switch
        {
            "OPEN" => (int)DeviceCommand.OPEN,
            "CLOSE" => (int)DeviceCommand.CLOSE,
            "STOP" => (int)DeviceCommand.STOP,
            "BLOCK_GATE" => (int)DeviceCommand.LOCK_BY_BUTTON,
            "NORMAL_MODE" => (int)DeviceCommand.NORMAL_MODE,
            "CONFIRM_ACCESS" => (int)DeviceCommand.ACCESS_CONFIRM,
            "DENY_ACCESS" => (int)DeviceCommand.ACCESS_DENIED,
            _ => -1
        },
        (int)DeviceType.CONTROLLER => actionId switch
        {
            "RESET_GLOBAL_APB" => (int)ControllerCommand.RESET_GLOBAL_ANTI_PASSBACK,
            "RESET_DEVICES" => (int)ControllerCommand.RESET_DEVICES,
            "RESET_STAFF_COUNTER" => (int)ControllerCommand.RESET_STAFF_COUNTER,
            _ => -1
        },
        (int)DeviceType.SENSOR or (int)DeviceType.ALARM_LOOP_SENSOR => actionId switch
        {
            "ARM" => (int)SensorCommand.ARM,
            "DISARM" => (int)SensorCommand.DISARM,
            "BYPASSED" => (int)SensorCommand.BYPASS,
            "UNBYPASS" => (int)SensorCommand.UNBYPASS,
            _ => -1
        },
        (int)DeviceType.RELAY => actionId switch
        {
            "RELAY_ON" => (int)RelayCommands.TURN_ON,
            "RELAY_OFF" => (int)RelayCommands.TURN_OFF,
            "RELAY_PULSE" => (int)RelayCommands.TURN_ON_OFF,
            "TOGGLE" => (int)RelayCommands.TURN_ON_OFF_IMMED,
            _ => -1
        },
        (int)DeviceType.NO_BYPASS_SENSOR => actionId switch
        {
            "ARM" => (int)SensorCommand.ARM,
            "DISARM" => (int)SensorCommand.DISARM,
            _ => -1
        },
        (int)DeviceType.PARTITION_ALARM_ZONES or (int)DeviceType.PARTITION_SECURITY_ZONES => actionId switch
        {
            "ARM" => (int)PartitionCommand.ARM,
            "DISARM" => (int)PartitionCommand.DISARM,
            _ => -1
        },
        (int)DeviceType.READER => actionId switch
        {
            "BLOCK_READER" => (int)ReaderCommands.LOCK,
            "NORMAL_MODE" => (int)ReaderCommands.NORMAL_MODE,
            "LIMIT_ACCESS" => (int)ReaderCommands.ACCESS_LIMIT,
            "UNLIMIT_ACCESS" => (int)ReaderCommands.ACCESS_UNLIMIT,
            "SEND_CARD_CODE" => (int)ReaderCommands.SEND_CARD_CODE,
            _ => -1
        },
        (int)DeviceType.TURNSTILE_EL => actionId switch
        {
            "OPEN_IN" => (int)DeviceCommand.OPEN,
            "OPEN_OUT" => (int)DeviceCommand.GATE_OPEN,
            "BLOCK_IN" => (int)DeviceCommand.LOCK_BY_BUTTON,
            "NORMAL_MODE_IN" => (int)DeviceCommand.NORMAL_MODE,
            "UNLOCK_IN" => (int)DeviceCommand.UNLOCK,
            "BLOCK_OUT" => (int)DeviceCommand.LOCK_BY_BUTTON_OUT,
            "NORMAL_MODE_OUT" => (int)DeviceCommand.NORMAL_MODE_OUT,
            "UNLOCK_OUT" => (int)DeviceCommand.UNLOCK_OUT,
            "CONFIRM_ACCESS" => (int)DeviceCommand.ACCESS_CONFIRM,
            "DENY_ACCESS" => (int)DeviceCommand.ACCESS_DENIED,
            "BLOCK_TOTAL" => (int)DeviceCommand.BLOCK_TOTAL,
            "NORMAL_MODE_TOTAL" => (int)DeviceCommand.NORMAL_MODE_TOTAL,
            "UNLOCK_TOTAL" => (int)DeviceCommand.UNLOCK_TOTAL,
            _ => -1
        },
        _ => -1
    };

    /// <summary>
    /// Only SEND_CARD_CODE reads a setting, the card_number string. Every other action id gets the
    /// base result, an empty string, and actionSettings is not read for it. The check ignores
    /// device type, so it pairs with the READER branch of GetCommandCode, the only branch that
    /// turns SEND_CARD_CODE into a command code.
    /// </summary>
    public override string GetCommandParameter(string actionId, ISettings actionSettings) => actionId switch
    {
        "SEND_CARD_CODE" => actionSettings.Get<string>("card_number").ToString(),
        _ => base.GetCommandParameter(actionId, actionSettings)
    };
}
