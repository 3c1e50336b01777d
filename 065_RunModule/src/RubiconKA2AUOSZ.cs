/*
 * Reuses RubiconPPKAUOSZ behaviour unchanged, only reporting the unit type as Sensor.
 */
namespace RunModule
{
	internal class RubiconKA2AUOSZ : RubiconPPKAUOSZ
	{
        public override dralaria.primitives.consts.UnitType Type
        {
            get { return dralaria.primitives.consts.UnitType.Sensor; }
        }

		internal RubiconKA2AUOSZ(DRAREREX.Misc.Msg message)
			: base(message)
		{ }
	}
}
