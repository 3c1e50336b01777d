/*
 * Reuses RubiconPPKAUAVI behaviour unchanged, only reporting the unit type as Sensor.
 */
namespace RunModule
{
	internal class RubiconKA2AUAVI : RubiconPPKAUAVI
	{
        public override dralaria.primitives.consts.UnitType Type
        {
            get { return dralaria.primitives.consts.UnitType.Sensor; }
        }

		internal RubiconKA2AUAVI(DRAREREX.Misc.Msg message)
			: base(message)
		{ }
	}
}
