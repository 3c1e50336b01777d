/*
 * Reuses RubiconPPKAUAOPI behaviour unchanged, only reporting the unit type as Sensor.
 */
namespace RunModule
{
	internal class RubiconKA2AUAOPI : RubiconPPKAUAOPI
	{
        public override dralaria.primitives.consts.UnitType Type
        {
            get { return dralaria.primitives.consts.UnitType.Sensor; }
        }

		internal RubiconKA2AUAOPI(DRAREREX.Misc.Msg message)
			: base(message)
		{ }
	}
}
