/*
 * Radio device with no behaviour of its own; logical address, state and commands come from
 * StrelecObjectWithLAddress.
 */
using dralaria.primitives.consts;
using DRAREREX.Misc;

namespace RunModule.talnemex_run.Devices
{
    /// <summary>
    /// Класс для устройств RADIO
    /// </summary>
    class StrelecRadioDevice : StrelecObjectWithLAddress
    {
        internal StrelecRadioDevice(Msg message, UnitType unitType) : base(message, unitType)
        {
        }
    }
}
