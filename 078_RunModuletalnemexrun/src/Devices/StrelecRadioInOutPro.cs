/*
 * Pro radio I/O device with no behaviour of its own, derived straight from
 * StrelecObjectWithLAddress rather than StrelecRadioDevice.
 */
using dralaria.primitives.consts;
using DRAREREX.Misc;

namespace RunModule.talnemex_run.Devices
{
    /// <summary>
    /// Класс для устройств RADIO-IO-PRO
    /// </summary>
    class StrelecRadioInOutPro : StrelecObjectWithLAddress
    {
        internal StrelecRadioInOutPro(Msg message, UnitType unitType) : base(message, unitType)
        {
        }
    }
}
