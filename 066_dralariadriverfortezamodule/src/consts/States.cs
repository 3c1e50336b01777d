/*
 * Holds the string codes used for device and channel states. Each constant's value equals its
 * name, so state lists and List.Contains checks match these exact, case-sensitive strings. All of
 * them are internal, so only this assembly can use them even though the class is public.
 */
namespace dralaria.driver.forteza.module.consts;

public static class States
{
	#region Состояния устройств

	/// <summary>
	/// UNKNOWN, CONNECTED and DISCONNECTED form LianaDeviceUnit's connection state group.
	/// </summary>
	internal const string UNKNOWN      = "UNKNOWN";
	internal const string NORM         = "NORM";
	internal const string CONNECTED    = "CONNECTED";
	internal const string DISCONNECTED = "DISCONNECTED";
	internal const string ONLINE       = "ONLINE";
	internal const string OFFLINE      = "OFFLINE";
	internal const string ALARM        = "ALARM";
	internal const string ARMED        = "ARMED";
	internal const string DISARMED     = "DISARMED";
	internal const string ALARM_INIT   = "ALARM_INIT";
	internal const string ALARM_RC     = "ALARM_RC";
	internal const string TAMPER       = "TAMPER";
	internal const string EVENT_UNI    = "EVENT_UNI";

	internal const string DUTY_MODE   = "DUTY_MODE";
	internal const string ADJUST_MODE = "ADJUST_MODE";

	internal const string ADJ_IR_MODE = "ADJ_IR_MODE";

	internal const string TRESHOLD_MODE = "TRESHOLD_MODE";

	internal const string INTRUDER_LOW  = "INTRUDER_LOW";
	internal const string INTRUDER_MID  = "INTRUDER_MID";
	internal const string INTRUDER_HIGH = "INTRUDER_HIGH";

	internal const string LOW_POWER = "LOW_POWER";

	/// <summary>
	/// Eleven brightness codes, named in steps of ten from 0 to 100.
	/// </summary>
	internal const string BRIGHTNESS_0   = "BRIGHTNESS_0";
	internal const string BRIGHTNESS_10  = "BRIGHTNESS_10";
	internal const string BRIGHTNESS_20  = "BRIGHTNESS_20";
	internal const string BRIGHTNESS_30  = "BRIGHTNESS_30";
	internal const string BRIGHTNESS_40  = "BRIGHTNESS_40";
	internal const string BRIGHTNESS_50  = "BRIGHTNESS_50";
	internal const string BRIGHTNESS_60  = "BRIGHTNESS_60";
	internal const string BRIGHTNESS_70  = "BRIGHTNESS_70";
	internal const string BRIGHTNESS_80  = "BRIGHTNESS_80";
	internal const string BRIGHTNESS_90  = "BRIGHTNESS_90";
	internal const string BRIGHTNESS_100 = "BRIGHTNESS_100";

	#endregion

	#region Типы тревог

	/// <summary>
	/// LianaDeviceUnit's state lists include neither of these, though they do include ALARM_RC.
	/// </summary>
	internal const string ALARM_IR  = "ALARM_IR";
	internal const string ALARM_RL  = "ALARM_RL";

	// Power up Tunning
	internal const string POWER_UP_TUNING = "POWER_UP_TUNING";

	/// <summary>
	/// была тревога
	/// </summary>
	internal const string WAS_ALARM = "WAS_ALARM";

	#endregion
}
