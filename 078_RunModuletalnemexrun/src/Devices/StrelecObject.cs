/*
 * Base for addressed objects that holds the current ObjectState and the short Address read from
 * the _address parameter. On init the state is first set to UNKNOWN and then the address is read.
 * On a parameter change only the address is read again, from the current parameters rather than
 * the old ones passed in.
 */
using DRAREREX.Misc;
using CSharpRunUtils.IntellectTree;
using dralaria.primitives.poco;
using dralaria.primitives.consts;

namespace RunModule.talnemex_run.Devices
{
    /// <summary>
    /// Обобщающий класс для всех объектов, имеющих сетевой адрес (PP/Address)
    /// </summary>
    class StrelecObject : StrelecTreeBase
    {
        internal ObjectState _state;
        internal short Address { get; private set; }

        internal StrelecObject(Msg message, UnitType unitType) : base(message, unitType)
        {
            _state = new ObjectState();
        }
        /// <summary>
        /// Обновить состояние
        /// </summary>
        public void UpdateState(ObjectState state)
        {
            // States are compared with Equals, so sendStates runs only on a real change; passing
            // an equal state twice sends once.
            if(!_state.Equals(state))
            {
                _state = state.Clone();
                sendStates(state);
            }
        }
        protected override void onInit(Msg msg)
        {
            base.onInit(msg);
            UpdateState(new ObjectState("UNKNOWN"));
            updateAddress(msg);
        }
        protected override void onSetParams(Msg oldParams)
        {
            base.onSetParams(oldParams);
            updateAddress(DrarerexParams);
        }

        void updateAddress(Msg msg)
        {
            Address = msg.Get<short>("_address");
        }
    }
}
