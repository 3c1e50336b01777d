/*
 * Defines the setting keys read from unit settings for the server connection, doors, zones and
 * encoders, plus the date format for the last audit trail value. SaltoDriver reads SERVER_IP,
 * SERVER_PORT and SERVER_ENCODING from the root node's settings when it starts.
 */
namespace dralaria.driver.salto.module.consts;

internal class SaltoParams
{
	public const string INTERNAL_ID = "internal_id";
	public const string LAST_AUDIT_TRAIL = "last_audit_trail"; /* format dd.MM.yyyy HH:mm:ss  */
	public const string LAST_AUDIT_TRAIL_FORMAT = "dd.MM.yyyy HH:mm:ss";

	/* param S 'xxx.xxx.xxx.xxx' */
	public const string SERVER_IP = "param_ip";
	/* param I xxxxx */
	public const string SERVER_PORT = "param_port";
	/// <summary>
	/// SaltoDriver picks UTF-8 only when this setting is exactly "UTF-8". Any other value,
	/// including other casing or a missing value, falls back to ISO-8859-1.
	/// </summary>
	public const string SERVER_ENCODING = "param_encoding";
	public const string SERVER_MSG_COUNT = "param_msg_count";
	public const string SERVER_LAST_EVENT_DT = "param_last_event_dt";

	/// <summary>
	/// PerformAction reads door settings with the literal "door_id", which has the same value as
	/// this key.
	/// </summary>
	public const string DOOR_ID = "door_id";

	public const string DOOR_NAME = "door_name";
	public const string DOOR_DESCRIPTION = "door_description";
	public const string DOOR_OPEN_TIME = "door_opening_time";
	public const string DOOR_EXT_OPEN_TIME = "door_ext_opening_time";
	public const string DOOR_OPENING_MODE = "door_opening_mode";
	public const string DOOR_KEYPAD_CODE = "door_keypad_code";
	public const string DOOR_ANTIPASSBACK = "door_antipassback";
	public const string DOOR_AUDIT_ON_CARD = "door_audit_on_card";

	public const string ZONE_ID = "zone_id";
	public const string ZONE_NAME = "zone_name";
	public const string ZONE_DESCRIPTION = "zone_description";
	public const string ZONE_DOORS_IDS = "zone_doors_ids";

	public const string ENCODER_ID = "encoder_id";
	public const string ENCODER_IP = "encoder_ip";
	public const string ENCODER_DESCRIPTION = "encoder_description";
	public const string ENCODER_TIMEOUT = "encoder_timeout";
}
