using dralaria.primitives.consts;
using CSharpRunUtils.IntellectTree;
using DRAREREX.Misc;

namespace RunModule.talnemex_run.Devices
{
    /// <summary>
    /// Базовый класс для всех объектов. Контроллеры, разделы, группы разделов, зоны, выходы, группы выходов
    /// </summary>
    class StrelecBaseUnionObject : StrelecObjectWithLinks
    {
        /// <summary>
        /// Every derived object starts with a default state until the first update arrives.
        /// </summary>
        public StrelecBaseUnionObject(Msg message, UnitType unitType) : base(message, unitType)
        {
            _state = new ObjectState();
        }

        /// <summary>
        /// Получить состояние
        /// </summary>
        public ObjectState GetState()
        {
            // Returns a copy so callers cannot change the stored state.
            return _state.Clone();
        }
    }
}
