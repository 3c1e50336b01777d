/*
 * Radio I/O device with no behaviour of its own; everything, message handling included, comes from
 * StrelecRadioDevice.
 */
using dralaria.primitives.consts;
using DRAREREX.Misc;

namespace RunModule.talnemex_run.Devices
{
    /// <summary>
    /// Класс для устройств RADIOIO
    /// </summary>
    class StrelecIORadioDevice : StrelecRadioDevice
    {
        internal StrelecIORadioDevice(Msg message, UnitType unitType) : base(message, unitType)
        {
        }
    }
}
