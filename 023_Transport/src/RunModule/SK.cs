/*
 * Sub-unit whose base unit type is fixed to SK.
 */
namespace RunModule
{
	internal class SK: SubUnitObject
	{
		internal SK(DRAREREX.Misc.Msg message, byte subUnitType): base(message, subUnitType, (byte)RunModule.UnitType.SK) { }
	}
}
