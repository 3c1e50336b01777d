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
		/// <summary>
		/// Reports the extension unit type; all parsing and state handling come from Area.
		/// </summary>
		public override UnitType Type => UnitType.FireAreaExt;

		internal FireAreaExt(Msg message, byte subUnitType): base(message, subUnitType) { }
	}
}
