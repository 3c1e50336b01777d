/*
 * A loop under a PPK that uses all RubiconTrainBase behaviour and reports the unit type as Loop.
 */
namespace RunModule
{
	internal class RubiconPPKTrain : RubiconTrainBase
	{
        public override dralaria.primitives.consts.UnitType Type
        {
            get { return dralaria.primitives.consts.UnitType.Loop; }
        }

		internal RubiconPPKTrain(DRAREREX.Misc.Msg message)
			: base(message)
		{ }
	}
}
