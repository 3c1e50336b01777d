using dralaria.primitives.consts;

namespace RunModule
{
	/// <summary>
	/// Базовый класс региона
	/// </summary>
	internal abstract class Area : SubUnitObject
	{
        /// <summary>
        /// Конструктор
        /// </summary>
        internal Area(DRAREREX.Misc.Msg message, byte subUnitType)
			: base(message, subUnitType, 3)
		{
        }
	}
}
