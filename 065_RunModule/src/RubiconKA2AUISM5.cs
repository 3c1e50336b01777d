/*
 * Reuses RubiconPPKAUISM5 behaviour unchanged, only reporting the unit type as Relay.
 */
namespace RunModule
{
	internal class RubiconKA2AUISM5 : RubiconPPKAUISM5
	{
        public override dralaria.primitives.consts.UnitType Type
        {
            get { return dralaria.primitives.consts.UnitType.Relay; }
        }

		internal RubiconKA2AUISM5(DRAREREX.Misc.Msg message)
			: base(message)
		{ }
	}
}
