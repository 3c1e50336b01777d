/*
 * A sub-unit object reported as an IO unit; it reads the integer parameter "rbc_id" from
 * DrarerexParams on every access.
 */
using dralaria.primitives.consts;
using System;

namespace RunModule
{
	/// <summary>
	/// Базовый класс связанного объекта
	/// </summary>
	internal class LinkedBase : SubUnitObject
	{
        public override dralaria.primitives.consts.UnitType Type => dralaria.primitives.consts.UnitType.IO;

        internal int RBCId => DrarerexParams.GetParamAsInt32("rbc_id");

		internal LinkedBase(DRAREREX.Misc.Msg message, byte subUnitType, byte subUnitNumber)
			: base(message, subUnitType, subUnitNumber)
		{
		}
	}
}
