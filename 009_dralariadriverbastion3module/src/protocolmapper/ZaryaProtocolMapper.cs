using TelnoLio.Taurus.Roles.BWebApi.Grpc.Messages.Services;

namespace dralaria.driver.bastion3.module.protocolmapper
{
    /// <summary>
    /// Реализация <see cref="IProtocolMapper"/> для мостового драйвера Заря.
    /// </summary>
    public class ZaryaProtocolMapper : ProtocolMapperBase
    {
        /// <inheritdoc/>
        public override int DriverId => 258;

        /// <inheritdoc/>
        public override string GetInternalType(int deviceType) => deviceType switch
        {
            26 => "AX_BASTION3_ZARYA_INTEGRATION_SERVICE",
            5 => "AX_BASTION3_ZARYA_KLS",
            13 => "AX_BASTION3_ZARYA_GROUP",
            6 => "AX_BASTION3_ZARYA_SENSOR",
            12 => "AX_BASTION3_ZARYA_LAMP_SENSOR",
            10 => "AX_BASTION3_ZARYA_RELAY",
            40 => "AX_BASTION3_ZARYA_LINE",
            43 => "AX_BASTION3_ZARYA_LINE",
            48 => "AX_BASTION3_ZARYA_LAMP",
            _ => "AX_BASTION3_DEVICE",
        };

        /// <inheritdoc/>
        public override string GetEventString(int deviceType, MessageKind kind, int messageCode) => deviceType switch
        {
            // AX_BASTION3_ZARYA_INTEGRATION_SERVICE
            26 => messageCode switch
            {
                11 => "COMMAND_EXECUTION_ERROR",
                29 => "COMM_RESTORED",
                30 => "COMM_LOST",
                57 => "AUTH_ERROR",
                58 => "NETWORK_UNAVAILABLE",
                201 => "SDK_STOPPED_BY_EXTERNAL_APP",
                202 => "SDK_STARTED_BY_EXTERNAL_APP",
                203 => "CONFIG_CHANGED_BY_EXTERNAL_APP",
                204 => "MONITORING_SERVICE_STOPPED",
                205 => "MONITORING_SERVICE_STARTED",
                _ => GetFallbackEventString(kind),
            },

            // AX_BASTION3_ZARYA_KLS
            5 => messageCode switch
            {
                2 => "COMM_LOST",
                3 => "COMM_RESTORED",
                7 => "CASE_OPENED",
                8 => "CASE_CLOSED",
                101 => "HW_FAULT_CTRL",
                102 => "HW_FAULT_RS485",
                104 => "HW_FAULT_RTC",
                108 => "HW_FAULT_EEPROM",
                116 => "HW_WRITE_EEPROM",
                132 => "NET_ADDR_OVERFLOW",
                164 => "LAMP_LINE_BREAK",
                _ => GetFallbackEventString(kind),
            },

            // AX_BASTION3_ZARYA_GROUP
            // AX_BASTION3_ZARYA_LINE
            // AX_BASTION3_ZARYA_LAMP
            13 or 40 or 43 or 48 => messageCode switch
            {
                1 => "DEVICE_MISSING",
                2 => "COMM_LOST",
                3 => "COMM_RESTORED",
                10 => "LIGHT_OFF",
                11 => "REGULAR_MODE",
                12 => "ALARM_MODE",
                20 => "INPUT_NORMAL",
                21 => "ALARM",
                101 => "HW_FAULT_LAMP",
                102 => "SW_FAULT_LINE",
                104 => "TEMP_SENSOR_FAULT",
                108 => "OVERHEAT",
                _ => GetFallbackEventString(kind),
            },

            // AX_BASTION3_ZARYA_SENSOR
            // AX_BASTION3_ZARYA_LAMP_SENSOR
            6 or 12 => messageCode switch
            {
                1 => "REGULAR_MODE",
                17 => "SENSOR_TRIGGERED",
                20 => "NORMAL",
                21 => "ALARM",
                22 => "CABLE_BREAK",
                23 => "SHORT_CIRCUIT",
                30 => "ARMED",
                31 => "DISARMED",
                32 => "NORMAL_DISARMED",
                33 => "ACTIVE",
                _ => GetFallbackEventString(kind),
            },

            // AX_BASTION3_ZARYA_RELAY
            10 => messageCode switch
            {
                20 => "TURNED_OFF",
                21 => "TURNED_ON",
                _ => GetFallbackEventString(kind),
            },

            _ => GetFallbackEventString(kind),
        };

        /// <inheritdoc/>
        public override int GetCommandCode(int deviceType, string actionId) => deviceType switch
        {
            // AX_BASTION3_ZARYA_KLS
            5 => actionId switch
            {
                "OFF_ALL_LAMPS" => 10,
                "REGULAR_MODE_ALL_LAMPS" => 11,
                "ALARM_MODE_ALL_LAMPS" => 12,
                "OFF_ALARM_MODE_ALL_LAMPS" => 13,
                _ => -1,
            },

            // AX_BASTION3_ZARYA_SENSOR
            6 => actionId switch
            {
                "ARM" => 30,
                "DISARM" => 31,
                _ => -1,
            },

            // AX_BASTION3_ZARYA_RELAY
            10 => actionId switch
            {
                "ON" => 21,
                "OFF" => 20,
                _ => -1,
            },

            // AX_BASTION3_ZARYA_LAMP_SENSOR
            12 => actionId switch
            {
                "ARM" => 30,
                "DISARM" => 31,
                _ => -1,
            },

            // AX_BASTION3_ZARYA_GROUP
            // AX_BASTION3_ZARYA_LAMP
            13 or 48 => actionId switch
            {
                "OFF" => 10,
                "REGULAR_MODE" => 11,
                "ALARM_MODE" => 12,
                "OFF_ALARM_MODE" => 13,
                _ => -1,
            },

            _ => -1,
        };
    }
}
