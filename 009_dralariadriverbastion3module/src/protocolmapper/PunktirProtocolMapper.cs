/*
 * Translates driver 379's numeric device types, message codes and action identifiers into internal
 * type names, event names, command codes and command parameters. Each method is a standalone
 * switch with no shared state, so the methods can be called in any order. GetEventString first
 * picks a table by device type and then looks up the message code. Any pair it does not list goes
 * to the base class's GetFallbackEventString(kind). Device type 43 maps to a GROUP type name but
 * has no event table of its own, so every event for it takes that fallback. GetCommandCode returns
 * -1 for any device type and action pair it does not list.
 */
using dralaria.primitives.poco.interfaces;
using TelnoLio.Taurus.Roles.BWebApi.Grpc.Messages.Services;

namespace dralaria.driver.bastion3.module.protocolmapper
{
    /// <summary>
    /// Реализация <see cref="IProtocolMapper"/> для мостового драйвера ПУНКТИР.
    /// </summary>
    public class PunktirProtocolMapper : ProtocolMapperBase
    {
        /// <inheritdoc/>
        public override int DriverId => 379;

        /// <inheritdoc/>
        public override string GetInternalType(int deviceType) => deviceType switch
        {
            26 => "AX_BASTION3_PUNKTIR_A_INTEGRATION_SERVICE",
            5 => "AX_BASTION3_PUNKTIR_A_CONTROLLER",
            23 => "AX_BASTION3_PUNKTIR_A_BRANCH_MODULE",
            35 => "AX_BASTION3_PUNKTIR_A_SCP_MODULE",
            43 => "AX_BASTION3_PUNKTIR_A_GROUP",
            13 => "AX_BASTION3_PUNKTIR_A_PERIMETER",
            27 => "AX_BASTION3_PUNKTIR_A_SECURITY_SEGMENT",
            6 => "AX_BASTION3_PUNKTIR_A_SENSOR",
            12 => "AX_BASTION3_PUNKTIR_A_INPUT",
            10 => "AX_BASTION3_PUNKTIR_A_OUTPUT",
            _ => "AX_BASTION3_DEVICE",
        };

        /// <inheritdoc/>
        public override string GetEventString(int deviceType, MessageKind kind, int messageCode) => deviceType switch
        {
            // AX_BASTION3_PUNKTIR_A_INTEGRATION_SERVICE
            26 => messageCode switch
            {
                65 => "SDK_STOPPED_BY_EXTERNAL_APP",
                66 => "SDK_STARTED_BY_EXTERNAL_APP",
                67 => "CONFIG_CHANGED_BY_EXTERNAL_APP",
                201 => "SDK_COMM_LOST",
                202 => "COMM_RESTORED",
                203 => "NETWORK_UNAVAILABLE",
                204 => "AUTH_ERROR",
                205 => "COMMAND_EXECUTION_ERROR",
                206 => "ZONES_UPDATE_FINISHED",
                207 => "SERVICE_NOT_READY",
                208 => "CONFIG_CHANGED",
                _ => GetFallbackEventString(kind),
            },

            // AX_BASTION3_PUNKTIR_A_CONTROLLER
            5 => messageCode switch
            {
                1 => "COMM_LOST",
                2 => "COMM_RESTORED",
                4 => "CASE_OPENED",
                5 => "CASE_CLOSED",
                9 => "POWER_FAILED",
                10 => "LINE_POWER_FAILED",
                14 => "FAULT_RESTORED",
                17 => "POWER_RESTORED",
                35 => "CONFIG_ERROR",
                36 => "DB_CORRUPTED",
                37 => "CABLE_BREAK",
                40 => "NEEDS_SETUP",
                43 => "CABLE_BREAK_RESTORED",
                44 => "CONFIG_RESTORED",
                45 => "MEMORY_RESTORED",
                46 => "LINE_POWER_RESTORED",
                48 => "VOLTAGE_ERROR",
                49 => "VOLTAGE_RESTORED",
                50 => "BATTERY_LOW",
                51 => "BATTERY_NORMAL",
                52 => "COMMAND_NOT_SUPPORTED",
                53 => "SOFTWARE_RESET",
                56 => "LINE_ENABLED",
                57 => "LINE_DISABLED",
                58 => "POLL_STOPPED",
                59 => "PARAMS_CHANGED",
                60 => "LINE_MODULE_PARAMS_CHANGED",
                61 => "FACTORY_RESET",
                62 => "DK_COMMAND_STARTED",
                63 => "DK_COMMAND_FINISHED",
                68 => "CONFIG_ERROR",
                _ => GetFallbackEventString(kind),
            },

            // AX_BASTION3_PUNKTIR_A_SENSOR
            6 => messageCode switch
            {
                1 => "COMM_LOST",
                2 => "COMM_RESTORED",
                6 => "FAULT",
                7 => "IR_RECEIVER_FAULT",
                8 => "ACCELEROMETER_FAULT",
                9 => "POWER_FAILED",
                14 => "FAULT_RESTORED",
                15 => "IR_RECEIVER_RESTORED",
                16 => "ACCELEROMETER_RESTORED",
                17 => "POWER_RESTORED",
                21 => "ALARM",
                22 => "ALARM_VIBRATION",
                23 => "ALARM_IR",
                28 => "DISARMED",
                29 => "ARMED",
                39 => "BYPASSED",
                40 => "NEEDS_SETUP",
                64 => "NOT_ARMED_ERROR",
                _ => GetFallbackEventString(kind),
            },

            // AX_BASTION3_PUNKTIR_A_OUTPUT
            10 => messageCode switch
            {
                1 => "COMM_LOST",
                32 => "TURNED_ON",
                33 => "TURNED_OFF",
                39 => "BYPASSED",
                40 => "NEEDS_SETUP",
                47 => "FORMULA_WORK_STARTED",
                52 => "COMMAND_NOT_SUPPORTED",
                112 => "CMD_ON_RECEIVED",
                113 => "CMD_OFF_RECEIVED",
                _ => GetFallbackEventString(kind),
            },

            // AX_BASTION3_PUNKTIR_A_INPUT
            12 => messageCode switch
            {
                1 => "COMM_LOST",
                6 => "FAULT",
                19 => "CABLE_BREAK",
                20 => "SHORT_CIRCUIT",
                21 => "ALARM",
                24 => "ZONE_ACTIVATED",
                28 => "DISARMED",
                29 => "NORMAL_READY",
                37 => "LINE_BREAK",
                39 => "BYPASSED",
                40 => "NEEDS_SETUP",
                52 => "COMMAND_NOT_SUPPORTED",
                64 => "NOT_ARMED_ERROR",
                68 => "CONFIG_ERROR",
                69 => "SENSOR_OPENED",
                70 => "SENSOR_CLOSED",
                _ => GetFallbackEventString(kind),
            },

            // AX_BASTION3_PUNKTIR_A_PERIMETER
            13 => messageCode switch
            {
                101 => "ARMED",
                102 => "DISARMED",
                103 => "ARMED_PARTIALLY",
                104 => "ARM_AT_DISTANCE",
                105 => "DISARM_AT_DISTANCE",
                106 => "ALARM_AT_DISTANCE",
                109 => "COMM_LOST_AT_DISTANCE",
                110 => "COMM_RESTORED_AT_DISTANCE",
                _ => GetFallbackEventString(kind),
            },

            // AX_BASTION3_PUNKTIR_A_BRANCH_MODULE
            23 => messageCode switch
            {
                1 => "COMM_LOST",
                2 => "COMM_RESTORED",
                6 => "FAULT",
                9 => "POWER_FAILED",
                14 => "FAULT_RESTORED",
                17 => "POWER_RESTORED",
                39 => "BYPASSED",
                40 => "NEEDS_SETUP",
                68 => "CONFIG_ERROR",
                _ => GetFallbackEventString(kind),
            },

            // AX_BASTION3_PUNKTIR_A_SECURITY_SEGMENT
            27 => messageCode switch
            {
                54 => "DISABLED_BY_OPERATOR",
                55 => "ENABLED_BY_OPERATOR",
                68 => "CONFIG_ERROR",
                107 => "CABLE_BREAK",
                108 => "CABLE_BREAK_RESTORED",
                _ => GetFallbackEventString(kind),
            },

            // AX_BASTION3_PUNKTIR_A_SCP_MODULE
            35 => messageCode switch
            {
                1 => "COMM_LOST",
                2 => "COMM_RESTORED",
                6 => "FAULT",
                9 => "POWER_FAILED",
                14 => "FAULT_RESTORED",
                17 => "POWER_RESTORED",
                29 => "NORMAL_READY",
                37 => "CABLE_BREAK",
                40 => "NEEDS_SETUP",
                41 => "MANUAL_MODE",
                42 => "SECTION_FAULT",
                43 => "SECTION_FAULT_RESTORED",
                _ => GetFallbackEventString(kind),
            },

            _ => GetFallbackEventString(kind),
        };

        /// <inheritdoc/>
        public override int GetCommandCode(int deviceType, string actionId) => deviceType switch
        {
            // AX_BASTION3_PUNKTIR_A_CONTROLLER
            5 => actionId switch
            {
                "SET_REMOTE_CONTROL" => 5,
                _ => -1,
            },

            // AX_BASTION3_PUNKTIR_A_SENSOR
            6 => actionId switch
            {
                "ARM_SENSOR" => 1,
                "DISARM_SENSOR" => 2,
                _ => -1,
            },

            // AX_BASTION3_PUNKTIR_A_OUTPUT
            10 => actionId switch
            {
                "ON_RELAY" => 3,
                "OFF_RELAY" => 4,
                "ON_RELAY_BY_FORMULA" => 9,
                _ => -1,
            },

            // AX_BASTION3_PUNKTIR_A_INPUT
            12 => actionId switch
            {
                "ARM_IO_MODULE" => 1,
                "DISARM_IO_MODULE" => 2,
                _ => -1,
            },

            // AX_BASTION3_PUNKTIR_A_PERIMETER
            13 => actionId switch
            {
                "ARM" => 1,
                "DISARM" => 2,
                _ => -1,
            },

            // AX_BASTION3_PUNKTIR_A_SCP_MODULE
            35 => actionId switch
            {
                "SET_AUTO_MODE" => 7,
                "SET_MANUAL_MODE" => 8,
                _ => -1,
            },

            _ => -1,
        };

        /// <inheritdoc/>
        public override string GetCommandParameter(string actionId, ISettings actionSettings)
        {
            // The action identifier is matched with ordinal, case-sensitive string equality, so a
            // differently cased spelling falls through to the base implementation. This branch
            // pairs with GetCommandCode, which maps the same identifier to command 9 for output
            // devices (type 10). This method receives no device type, though, so the formula
            // parameter is produced whenever this identifier arrives, whatever device the action
            // targets.
            if (actionId == "ON_RELAY_BY_FORMULA")
            {
                // The command parameter is the integer setting named formula_number, sent as its
                // decimal text. A stored value of 7 becomes the string "7", which then accompanies
                // command 9. The setting is read as an int, so the result always holds digits and
                // an optional sign and never a fractional part.
                return actionSettings.Get<int>("formula_number").ToString();
            }

            // Every other action, including plain ON_RELAY and OFF_RELAY, gets whatever parameter
            // the shared base mapper produces. Any further action that needs a per-action
            // parameter needs its own branch above this call.
            return base.GetCommandParameter(actionId, actionSettings);
        }
    }
}
