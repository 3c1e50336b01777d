/*
 * Holds the string codes of driver events as internal compile-time constants, from connection
 * changes to read and write results.
 */
namespace dralaria.driver.biosmart2.module.consts;

internal static class DriverEvents
{
	internal const string CONNECTED = "EVENT_CONNECTED";
	internal const string DISCONNECTED = "EVENT_DISCONNECTED";
	internal const string NO_CONNECTION = "EVENT_NO_CONNECTION";
	/// <summary>
	/// Not every value has the EVENT_ prefix: SYS_INFO, ACCESS_IN, ACCESS_OUT1, NORMAL and ERROR
	/// are bare, so matching on that prefix would miss them.
	/// </summary>
	internal const string SYS_INFO = "SYS_INFO";
	internal const string ACCESS_IN = "ACCESS_IN";
	/// <summary>
	/// The value ends in 1 while the name does not, so compare against the constant and not a typed
	/// string.
	/// </summary>
	internal const string ACCESS_OUT = "ACCESS_OUT1";
	internal const string VALUE_CHANGED = "EVENT_VALUE_CHANGED";
	internal const string ALARM = "EVENT_ALARM";
	internal const string NORM = "NORMAL";
	internal const string EVENT = "EVENT_EVENT";
	internal const string ERROR = "ERROR";

	internal const string WRITE_VALUE_SUCCESS = "EVENT_WRITE_VALUE_SUCCESS";
	internal const string WRITE_VALUE_FAIL = "EVENT_WRITE_VALUE_FAIL";

	internal const string READ_VALUE_SUCCESS = "EVENT_READ_VALUE_SUCCESS";
	internal const string READ_VALUE_FAIL = "EVENT_READ_VALUE_FAIL";

	internal const string ACTION_FAILED = "EVENT_ACTION_FAILED";
}
