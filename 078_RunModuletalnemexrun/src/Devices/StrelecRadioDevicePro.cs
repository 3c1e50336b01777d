/*
 * Pro radio device with no behaviour of its own, derived straight from StrelecObjectWithLAddress
 * rather than StrelecRadioDevice.
 */
using dralaria.primitives.consts;
using DRAREREX.Misc;

namespace RunModule.talnemex_run.Devices
{
    /// <summary>
    /// Класс для устройств RADIO-PRO
    /// </summary>
    class StrelecRadioDevicePro : StrelecObjectWithLAddress
    {
        internal StrelecRadioDevicePro(Msg message, UnitType unitType) : base(message, unitType)
        {
        }
    }
}
