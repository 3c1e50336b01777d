namespace RunModule;

/// <summary>
/// Numbers a sub-unit's address is built from: the logger's unit type, and the local type numbers
/// (sub-unit slots) that modules, loggers, links and control units take in their parents.
/// </summary>
internal enum UnitType : byte
{
	Root = 0,
	Log = 2,
	SK = 4,
	DigitalInput = 5,
	DiscreteOutput = 6,
	Logger = 0x15
}
