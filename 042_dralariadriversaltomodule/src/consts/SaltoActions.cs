/*
 * Holds the action identifiers that are compared against action.Id. SaltoDriver.PerformAction
 * handles only the four door actions, OPEN and the three emergency ones, and only on AX_SALTO_DOOR
 * units.
 */
namespace dralaria.driver.salto.module.consts;

internal class SaltoActions
{
	internal const string SEND_CFG = "SEND_CFG";
	internal const string CFG_BREAK_WRITE = "BREAK_CFG";

	internal const string CFG_READ_TREE = "READ_TREE";

	internal const string REAL_SETUP_PERSON = "REAL_SETUP_PERSON";
	internal const string REAL_DEL_PERSON = "REAL_DEL_PERSON";
	internal const string ASSIGN_KEY = "ASSIGN_KEY";
	internal const string CANCEL_KEY = "CANCEL_KEY";
	internal const string UPDATE_KEY = "UPDATE_KEY";

	internal const string RECONNECT = "RECONNECT";

	/// <summary>
	/// These four ids are passed unchanged to DoorPerformAction as the action to run.
	/// </summary>
	internal const string OPEN = "OPEN";
	internal const string EMERGENCY_OPEN = "EMERGENCY_OPEN";
	internal const string EMERGENCY_CLOSE = "EMERGENCY_CLOSE";
	internal const string END_EMERGENCY = "END_EMERGENCY";

	internal const string READ_DB = "READ_DB";
}
