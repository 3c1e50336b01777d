/*
 * Binds the ANNUNCIATOR use case to the shared TCO behaviour of RubiconTCOBase and reports the
 * unit as IO, adding no logic of its own.
 */
namespace RunModule;

using dralaria.brivirio.module.services;
using DRAREREX.Misc;

internal class RubiconTCOAnnunciator(Msg message) : RubiconTCOBase(message)
{
    #region ReactiveUnitBase implementation
    public override dralaria.primitives.consts.UnitType Type
        => dralaria.primitives.consts.UnitType.IO;

    protected override Protocol.TCUsecases Usecase
        => Protocol.TCUsecases.ANNUNCIATOR;
    #endregion

    #region Public methods

    #endregion
}
