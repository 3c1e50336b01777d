/*
 * Holds the string keys of driver parameters as internal constants, in two groups: object-level
 * keys, mostly prefixed param_, and a DSDK region of device system settings prefixed sys_param_.
 * All values in the class are distinct, so they can share one dictionary without collisions. Const
 * values are compiled into each user, so renaming a value needs a rebuild of the code that reads
 * it.
 */
namespace dralaria.driver.biosmart2.module.consts;

internal static class DriverParams
{
	/// <summary>
	/// Connection keys for the IP address and port.
	/// </summary>
	internal const string IP = "param_ip";
	internal const string PORT = "param_port";
	/// <summary>
	/// A device's own serial and its parent's serial are kept under separate keys.
	/// </summary>
	internal const string SERIAL = "param_serial";
	internal const string SERIAL_OF_PARENT = "param_serial_of_parent";
	/// <summary>
	/// The name says access mode but the value is param_ident_type; code reading the key uses the
	/// value, which differs from sys_param_ident_type below only by the sys_ prefix.
	/// </summary>
	internal const string ACCESS_MODE = "param_ident_type";
	internal const string INTERNAL_TYPE = "param_internal_type";
	internal const string NAME = "param_name";
	/// <summary>
	/// Object uid and parent object uid are two separate keys.
	/// </summary>
	internal const string PARENT_OBJECT_UID = "param_parent_object_uid";
	internal const string OBJECT_UID = "param_object_uid";
	internal const string DSDK_TYPE = "param_dsdk_type";
	internal const string STATE = "param_state";
	/// <summary>
	/// Every key in this first block except CONTROLLER_SETTINGS begins with param_.
	/// </summary>
	internal const string CHILD_INDEX = "param_child_index";
	internal const string HDEVICE = "param_hdevice";
	internal const string SYNC_TIME_ON_START = "param_sync_time_on_start";
	/// <summary>
	/// The only key in this block without the param_ prefix.
	/// </summary>
	internal const string CONTROLLER_SETTINGS = "controller_settings";

	#region DSDK Params

	/// <summary>
	/// Every value in this region begins with sys_param_ except IO_CONFIG_OUTPUT at its end.
	/// </summary>
	internal const string SYS_KEY_IDENT_TYPE = "sys_param_ident_type";
	internal const string SYS_KEY_SCAN_TYPE = "sys_param_scan_type";
	internal const string SYS_KEY_SCAN_FAR = "sys_param_scan_far";
	internal const string SYS_KEY_SCAN_FINGER_ROTATE = "sys_param_scan_finger_rotate";
	internal const string SYS_KEY_SCAN_SPEED = "sys_param_scan_speed";
	internal const string SYS_KEY_CRACK_COUNT = "sys_param_crack_count";
	internal const string SYS_KEY_CRACK_TIMEOUT = "sys_param_crack_timeout";
	internal const string SYS_KEY_TAMPER = "sys_param_tamper";
	internal const string SYS_KEY_RFID_MODE = "sys_param_rfid_mode";
	internal const string SYS_KEY_VERIFY_FROM_HOST = "sys_param_verify_from_host";
	/// <summary>
	/// Separate from sys_param_rdr_direction further down; the two are distinct keys.
	/// </summary>
	internal const string SYS_KEY_DIRECTION = "sys_param_direction";
	internal const string SYS_KEY_SENSITIVITY = "sys_param_sensitivity";
	internal const string SYS_KEY_IGNORE_TEMPLATE = "sys_param_ignore_template";
	internal const string SYS_KEY_ACCESS_FINGER_ON_CARD = "sys_param_access_finger_on_card";
	internal const string SYS_KEY_PORT_2_DEVICE = "sys_param_port_2_device";
	/// <summary>
	/// SYS_KEY_WOUT_MODE further down is a different key from this one.
	/// </summary>
	internal const string SYS_KEY_WIEGAND_OUT_MODE = "sys_param_wiegand_out_mode";
	internal const string SYS_KEY_WIEGAND_OUT_DATATYPE = "sys_param_wiegand_out_datatype";
	internal const string SYS_KEY_WIEGAND_OUT_PULSE_TIME = "sys_param_wiegand_out_pulse_time";
	internal const string SYS_KEY_WIEGAND_OUT_PULSE_PERIOD = "sys_param_wiegand_out_pulse_period";
	/// <summary>
	/// Here wiegand comes last in the value, unlike the other Wiegand keys, where it follows
	/// sys_param_.
	/// </summary>
	internal const string SYS_KEY_FACILITY_CODE_WIEGAND = "sys_param_facility_code_wiegand";
	internal const string SYS_KEY_WIEGAND_IN_MODE = "sys_param_wiegand_in_mode";
	internal const string SYS_KEY_BYPASS_TIMER = "sys_param_bypass_timer";
	/// <summary>
	/// The relay_out group spans four keys, each with its own value.
	/// </summary>
	internal const string SYS_KEY_RELAY_OUT = "sys_param_relay_out";
	internal const string SYS_KEY_RELAY_OUT_TIMEOUT = "sys_param_relay_out_timeout";
	internal const string SYS_KEY_RELAY_OUT_TRIGGER_MODE = "sys_param_relay_out_trigger_mode";
	/// <summary>
	/// A different key from SYS_KEY_RELAY_BLOCK_FROM_HOST, whose value lacks out_.
	/// </summary>
	internal const string SYS_KEY_RELAY_OUT_BLOCK_FROM_HOST = "sys_param_relay_out_block_from_host";
	internal const string SYS_KEY_BUTTON_RELAY_INPUT = "sys_param_button_relay_input";
	internal const string SYS_KEY_BUTTON_RELAY = "sys_param_button_relay";
	internal const string SYS_KEY_BUTTON_RELAY_TIMEOUT = "sys_param_button_relay_timeout";
	/// <summary>
	/// Six sensor keys share the sys_param_sensor prefix, so a prefix match on it also catches the
	/// mode, relay, wtc, crack and timer keys.
	/// </summary>
	internal const string SYS_KEY_SENSOR = "sys_param_sensor";
	internal const string SYS_KEY_SENSOR_MODE = "sys_param_sensor_mode";
	internal const string SYS_KEY_SENSOR_RELAY_MODE = "sys_param_sensor_relay_mode";
	internal const string SYS_KEY_SENSOR_WTC = "sys_param_sensor_wtc";
	internal const string SYS_KEY_SENSOR_CRACK_DOOR_ON = "sys_param_sensor_crack_door_on";
	internal const string SYS_KEY_SENSOR_TIMER = "sys_param_sensor_timer";
	internal const string SYS_KEY_FIRE_SENSOR = "sys_param_fire_sensor";
	/// <summary>
	/// The rdr_mini keys repeat several top-level settings (ident type, scan far, finger rotate,
	/// scan speed, sensitivity) under their own distinct values.
	/// </summary>
	internal const string SYS_KEY_RDR_MINI_IDENT_TYPE = "sys_param_rdr_mini_ident_type";
	internal const string SYS_KEY_RDR_MINI_SENSOR_TYPE = "sys_param_rdr_mini_sensor_type";
	internal const string SYS_KEY_RDR_MINI_SCAN_FAR = "sys_param_rdr_mini_scan_far";
	internal const string SYS_KEY_RDR_MINI_SCAN_FINGER_ROTATE = "sys_param_rdr_mini_scan_finger_rotate";
	internal const string SYS_KEY_RDR_MINI_SCAN_SPEED = "sys_param_rdr_mini_scan_speed";
	internal const string SYS_KEY_RDR_MINI_SENSITIVITY = "sys_param_rdr_mini_sensitivity";
	internal const string SYS_KEY_RDR_MINI_RFID_ENABLED = "sys_param_rdr_mini_rfid_enabled";
	/// <summary>
	/// These rdr keys carry no mini_ part, which keeps them apart from the rdr_mini group.
	/// </summary>
	internal const string SYS_KEY_RDR_DIRECTION = "sys_param_rdr_direction";
	internal const string SYS_KEY_RDR_INPUT = "sys_param_rdr_input";
	internal const string SYS_KEY_RDR_ID_LENGTH = "sys_param_rdr_id_length";
	internal const string SYS_KEY_RDR_CLOSE_MODE = "sys_param_rdr_close_mode";
	internal const string SYS_KEY_RDR_TRIGGER_MODE = "sys_param_rdr_trigger_mode";
	internal const string SYS_KEY_ACCESS_TYPE = "sys_param_access_type";
	internal const string SYS_KEY_IDENT_MODE = "sys_param_ident_mode";
	internal const string SYS_KEY_SHELL_BREAK_CTL = "sys_param_shell_break_ctl";
	internal const string SYS_KEY_BREAK_COUNT = "sys_param_break_count";
	internal const string SYS_KEY_BREAK_TIMER = "sys_param_break_timer";
	internal const string SYS_KEY_DOOR_BREAK_CTL = "sys_param_door_break_ctl";
	internal const string SYS_KEY_FIRE_ALARM_MODE = "sys_param_fire_alarm_mode";
	internal const string SYS_KEY_RELAY_BLOCK_FROM_HOST = "sys_param_relay_block_from_host";
	internal const string SYS_KEY_WOUT_MODE = "sys_param_wout_mode";
	internal const string SYS_KEY_BYPASS_MODE = "sys_param_bypass_mode";
	internal const string SYS_KEY_IN_ACTIVE_LVL = "sys_param_in_active_lvl";
	internal const string SYS_KEY_IN_EVENT = "sys_param_in_event";
	internal const string SYS_KEY_IN_RELAY = "sys_param_in_relay";
	internal const string SYS_KEY_IN_TIMER = "sys_param_in_timer";
	/// <summary>
	/// Belongs to this region but has no sys_param_ prefix.
	/// </summary>
	internal const string IO_CONFIG_OUTPUT = "io_config_output";

	#endregion
}
