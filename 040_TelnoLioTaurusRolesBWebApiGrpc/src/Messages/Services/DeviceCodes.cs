namespace TelnoLio.Taurus.Roles.BWebApi.Grpc.Messages.Services;

// The numbers the server gives a driver type (DriverInstance.driver_id), its device types (Device.type) and the
// action codes of their commands (ExecuteDeviceCommandRequest.action_type_code), as the ELSYS mapper names them.
// They travel as plain integers, so they are no part of the .proto files; the code names no values, so each enum
// counts from 1 (0 is a driver instance's own root device).

public enum ExternalDrivers
{
    ELSYS = 1,
}

public enum DeviceType
{
    SERVICE = 1,
    CONTROLLER,
    NET_CONTROLLER,
    DOOR,
    GATE,
    TURNSTILE_EL,
    READER,
    SENSOR,
    NO_BYPASS_SENSOR,
    ALARM_LOOP_SENSOR,
    RELAY,
    PARTITION_ALARM_ZONES,
    PARTITION_SECURITY_ZONES,
    STAFF_COUNTER_SECURITY_ZONES,
    EVACUATION_COUNTER_SECURITY_ZONES,
    JOURNALS,
}

public enum DeviceCommand
{
    OPEN = 1,
    LOCK_BY_BUTTON,
    NORMAL_MODE,
    UNLOCK,
    ACCESS_CONFIRM,
    ACCESS_DENIED,
    CLOSE,
    STOP,
    GATE_OPEN,
    LOCK_BY_BUTTON_OUT,
    NORMAL_MODE_OUT,
    UNLOCK_OUT,
    BLOCK_TOTAL,
    NORMAL_MODE_TOTAL,
    UNLOCK_TOTAL,
}

public enum ControllerCommand
{
    RESET_GLOBAL_ANTI_PASSBACK = 1,
    RESET_DEVICES,
    RESET_STAFF_COUNTER,
}

public enum SensorCommand
{
    ARM = 1,
    DISARM,
    BYPASS,
    UNBYPASS,
}

public enum RelayCommands
{
    TURN_ON = 1,
    TURN_OFF,
    TURN_ON_OFF,
    TURN_ON_OFF_IMMED,
}

public enum PartitionCommand
{
    ARM = 1,
    DISARM,
}

public enum ReaderCommands
{
    LOCK = 1,
    NORMAL_MODE,
    ACCESS_LIMIT,
    ACCESS_UNLIMIT,
    SEND_CARD_CODE,
}
