/*
 * MANUAL_FIRE IO unit that inherits all status, control and configuration handling from
 * RubiconTCOBase, including the four USE_CASE bytes.
 */
namespace RunModule;

using dralaria.brivirio.module.services;
using DRAREREX.Misc;

internal class RubiconTCOManualFire : RubiconTCOBase
{
    #region ReactiveUnitBase implementation
    public override dralaria.primitives.consts.UnitType Type 
        => dralaria.primitives.consts.UnitType.IO;

    protected override Protocol.TCUsecases Usecase
        => Protocol.TCUsecases.MANUAL_FIRE;
    #endregion

    #region Public operations
    internal RubiconTCOManualFire(Msg message)
        : base(message)
    {
    }
    #endregion
}
