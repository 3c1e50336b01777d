/*
 * A tree node with no behaviour of its own beyond the base, reporting an Undefined unit type.
 */
using System;

namespace RunModule
{
	internal class RubiconRule : RubiconTreeBase
	{
        public override dralaria.primitives.consts.UnitType Type
        {
            get { return dralaria.primitives.consts.UnitType.Undefined; }
        }

		internal RubiconRule(DRAREREX.Misc.Msg message)
			: base(message)
		{ }
	}
}
