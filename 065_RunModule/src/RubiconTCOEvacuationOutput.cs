/*
 * EVACUATION_OUTPUT IO unit built on RubiconTCOOutputBase, so status updates also send PRCEV0043
 * or PRCEV0044 when ON appears or clears.
 */
namespace RunModule;

using dralaria.brivirio.module.services;
using DRAREREX.Misc;

internal class RubiconTCOEvacuationOutput : RubiconTCOOutputBase
{
    #region ReactiveUnitBase implementation
    public override dralaria.primitives.consts.UnitType Type
        => dralaria.primitives.consts.UnitType.IO;

    protected override Protocol.TCUsecases Usecase
        => Protocol.TCUsecases.EVACUATION_OUTPUT;
    #endregion

    #region Public constructors
    internal RubiconTCOEvacuationOutput(Msg message)
        : base(message)
    {
    }
    #endregion
}
