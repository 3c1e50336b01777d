/*
 * Keeps the RubiconPPKAUA2DPI behaviour unchanged and only reports the unit type as Sensor.
 */
namespace RunModule
{
	internal class RubiconKA2AUA2DPI : RubiconPPKAUA2DPI
	{
        public override dralaria.primitives.consts.UnitType Type
        {
            get { return dralaria.primitives.consts.UnitType.Sensor; }
        }

		internal RubiconKA2AUA2DPI(DRAREREX.Misc.Msg message)
			: base(message)
		{ }
	}
}
