/*
 * Holds state strings. The VALVE_ members carry unprefixed values, so VALVE_OPENED equals the
 * plain string "OPENED".
 */
namespace Notices;


internal static class States
{
	internal const String NON_STATEFUL = "NON_STATEFUL";
	internal const String DISCONNECTED = "DISCONNECTED";
	internal const String VALVE_OPENED = "OPENED";
	internal const String VALVE_CLOSED = "CLOSED";
	internal const String VALVE_FAILURE = "FAILURE";
	internal const String VALVE_UNKNOWN = "UNKNOWN";
}
