/*
 * Reuses RubiconPPKAUMPT behaviour unchanged, only reporting the unit type as Relay.
 */
namespace RunModule
{
	internal class RubiconKA2AUMPT : RubiconPPKAUMPT
	{
        public override dralaria.primitives.consts.UnitType Type
        {
            get { return dralaria.primitives.consts.UnitType.Relay; }
        }

		internal RubiconKA2AUMPT(DRAREREX.Misc.Msg message)
			: base(message)
		{ }
	}
}
