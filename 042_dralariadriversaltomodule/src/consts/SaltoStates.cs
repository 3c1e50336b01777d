/*
 * Lists the state identifiers for server links and doors, and maps each one to a resource name
 * through the StateName extension on string.
 */
namespace dralaria.driver.salto.module.consts;

internal static class SaltoStates
{
	internal const string LINK_NOT = "LINK_NOT";

	internal const string LINK_ON = "LINK_ON";

	internal const string UNKNOWN = "UNKNOWN";

	internal const string DEFAULT = "DEFAULT";

	internal const string TAMPER = "TAMPER";

	internal const string OPENED = "OPENED";

	internal const string CLOSED = "CLOSED";

	internal const string EMERGENCY_OPEN = "EMERGENCY_OPEN";

	internal const string EMERGENCY_CLOSE = "EMERGENCY_CLOSE";

	internal const string INTRUSION = "INTRUSION";

	internal const string INITIALIZING = "INITIALIZING";

	internal const string LEFT_OPENED = "LEFT_OPENED";

	/// <summary>
	/// Maps a state id to its localization key, e.g. "OPENED" becomes "state_door_opened". LINK_ON
	/// maps to a root key rather than a door key, and any unlisted id, including null, yields an
	/// empty string.
	/// </summary>
	internal static string StateName(this string stateId) => stateId switch
	{
		UNKNOWN => "state_unknown",
		DEFAULT => "state_default",
		LINK_NOT => "state_link_not",
		LINK_ON => "state_root_link_on",
		TAMPER => "state_door_tamper",
		OPENED => "state_door_opened",
		CLOSED => "state_door_closed",
		EMERGENCY_OPEN => "state_door_emergency_open",
		EMERGENCY_CLOSE => "state_door_emergency_close",
		INTRUSION => "state_door_intrusion",
		INITIALIZING => "state_door_initializing",
		LEFT_OPENED => "state_door_left_opened",
		_ => string.Empty
	};

}
