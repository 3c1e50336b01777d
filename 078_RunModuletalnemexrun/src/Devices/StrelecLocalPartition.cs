/*
 * Local partition with no behaviour of its own; ARM, DISARM and the other commands are handled by
 * StrelecPartition.
 */
using dralaria.primitives.consts;
using static RunModule.talnemex_run.Communication.DeviceManager;
using DRAREREX.Misc;

namespace RunModule.talnemex_run.Devices
{
    /// <summary>
    /// Класс для объекта: Раздел (локальное)
    /// </summary>
    class StrelecLocalPartition : StrelecPartition
    {
        internal StrelecLocalPartition(Msg message, UnitType unitType) : base(message, unitType)
        {
        }
    }
}
