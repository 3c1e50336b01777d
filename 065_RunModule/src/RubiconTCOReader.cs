/*
 * READER IO unit that inherits all status, control and configuration handling from RubiconTCOBase,
 * including the four USE_CASE bytes.
 */
namespace RunModule;

using dralaria.brivirio.module.services;
using DRAREREX.Misc;

internal class RubiconTCOReader : RubiconTCOBase
{
    #region ReactiveUnitBase implementation
    public override dralaria.primitives.consts.UnitType Type
        => dralaria.primitives.consts.UnitType.IO;

    protected override Protocol.TCUsecases Usecase
        => Protocol.TCUsecases.READER;
    #endregion

    #region Public constructors
    internal RubiconTCOReader(Msg message)
        : base(message)
    {
    }
    #endregion
}
