/*
 * Represents an area unit that always reports the Area type and passes its message and sub-unit
 * type straight to the Area base.
 */
using System;
using dralaria.primitives.consts;
using DRAREREX.Misc;
using Transport;

namespace RunModule
{
	/// <summary>
	/// Fire area extension from RBC
	/// </summary>
	internal class FireAreaExt : Area
	{
		public override dralaria.primitives.consts.UnitType Type => dralaria.primitives.consts.UnitType.Area;

		internal FireAreaExt(Msg message, byte subUnitType): base(message, subUnitType) { }
	}
}
