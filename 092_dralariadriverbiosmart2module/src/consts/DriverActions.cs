/*
 * Holds the string ids of driver actions and the keys of their time parameters as internal
 * compile-time constants.
 */
namespace dralaria.driver.biosmart2.module.consts;

internal static class DriverActions
{
	/// <summary>
	/// Const values are compiled into each place that uses them, so changing one needs a rebuild of
	/// every user.
	/// </summary>
	internal const string OPEN_RELAY = "ACT_OPEN_RELAY";
	internal const string CLOSE_RELAY = "ACT_CLOSE_RELAY";
	internal const string GET_FIRMWARE_VERSION = "ACT_GET_FIRMWARE_VERSION";
	internal const string SET_TIME = "ACT_SET_TIME";
	internal const string SET_TIME_NOW = "ACT_SET_TIME_NOW";
	internal const string GET_USER_COUNT = "ACT_GET_USER_COUNT";
	internal const string GET_SERIAL_NUMBER = "ACT_GET_SERIAL_NUMBER";
	internal const string CLEAN_CONTROLLER = "ACT_CLEAN_CONTROLLER";
	
	/// <summary>
	/// Five keys cover year through minute; this class has no seconds key.
	/// </summary>
	internal const string ACT_PARAM_YEAR = "act_param_time_year";
	internal const string ACT_PARAM_MONTH = "act_param_time_month";
	internal const string ACT_PARAM_DAY = "act_param_time_day";
	internal const string ACT_PARAM_HOUR = "act_param_time_hour";
	internal const string ACT_PARAM_MINUTE = "act_param_time_minute";
}
