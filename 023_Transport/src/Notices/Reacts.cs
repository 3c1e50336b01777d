/*
 * Holds the two uppercase strings "OPEN" and "CLOSE" as constants.
 */
namespace Notices;


internal static class Reacts
{
	internal const String VALVE_OPEN = "OPEN";
	internal const String VALVE_CLOSE = "CLOSE";
}
