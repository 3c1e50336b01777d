/*
 * Wraps a linked unit, fixing its base unit type to DiscreteOutput.
 */
namespace RunModule
{
	internal class OutputLink : LinkedBase
	{
		internal OutputLink(DRAREREX.Misc.Msg message, byte subUnitType): base(message, subUnitType, (byte)RunModule.UnitType.DiscreteOutput) { }
	}
}
