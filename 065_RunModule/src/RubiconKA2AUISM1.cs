/*
 * Reuses RubiconPPKAUISM1 behaviour unchanged, only reporting the unit type as Relay.
 */
namespace RunModule
{
	internal class RubiconKA2AUISM1 : RubiconPPKAUISM1
	{
        public override dralaria.primitives.consts.UnitType Type
        {
            get { return dralaria.primitives.consts.UnitType.Relay; }
        }

		internal RubiconKA2AUISM1(DRAREREX.Misc.Msg message)
			: base(message)
		{ }
	}
}
