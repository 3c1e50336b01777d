/*
 * FIRE1_OUTPUT IO unit built on RubiconTCOOutputBase, so status updates also send PRCEV0043 or
 * PRCEV0044 when ON appears or clears.
 */
namespace RunModule;

using dralaria.brivirio.module.services;
using DRAREREX.Misc;

internal class RubiconTCOFire1Output : RubiconTCOOutputBase
{
    #region ReactiveUnitBase implementation
    public override dralaria.primitives.consts.UnitType Type
        => dralaria.primitives.consts.UnitType.IO;

    protected override Protocol.TCUsecases Usecase
        => Protocol.TCUsecases.FIRE1_OUTPUT;
    #endregion

    #region Public operations
    internal RubiconTCOFire1Output(Msg message)
        : base(message)
    {
    }
    #endregion
}
