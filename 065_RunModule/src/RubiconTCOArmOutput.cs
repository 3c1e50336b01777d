/*
 * Binds the ARM_OUTPUT use case to RubiconTCOOutputBase, so status updates also send the
 * PRCEV0043/PRCEV0044 messages when ON appears or clears.
 */
namespace RunModule;

using dralaria.brivirio.module.services;
using DRAREREX.Misc;

internal class RubiconTCOArmOutput(Msg message) : RubiconTCOOutputBase(message)
{
    #region ReactiveUnitBase implementation
    public override dralaria.primitives.consts.UnitType Type
        => dralaria.primitives.consts.UnitType.IO;

    protected override Protocol.TCUsecases Usecase
        => Protocol.TCUsecases.ARM_OUTPUT;
    #endregion

    #region Public methods

    #endregion
}
