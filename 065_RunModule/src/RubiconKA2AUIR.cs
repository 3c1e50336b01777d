/*
 * Reuses RubiconPPKAUIR behaviour unchanged, only reporting the unit type as Sensor.
 */
namespace RunModule
{
	internal class RubiconKA2AUIR : RubiconPPKAUIR
	{
        public override dralaria.primitives.consts.UnitType Type
        {
            get { return dralaria.primitives.consts.UnitType.Sensor; }
        }

		internal RubiconKA2AUIR(DRAREREX.Misc.Msg message)
			: base(message)
		{ }
	}
}
