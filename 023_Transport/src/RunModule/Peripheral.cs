/*
 * A sub-unit object that only passes its message, type and number to SubUnitObject.
 */
using dralaria.primitives.consts;
using RunModule;

namespace RunModule
{
	/// <summary>
	/// Периферийный прибор
	/// </summary>
	internal class Peripheral : SubUnitObject
	{
		internal Peripheral(DRAREREX.Misc.Msg message, byte subUnitType, byte subUnitNumber)
			: base(message, subUnitType, subUnitNumber)
		{
        }
	}
}
