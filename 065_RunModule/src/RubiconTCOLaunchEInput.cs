/*
 * LAUNCH_ENDS_INPUT IO unit that inherits all status, control and configuration handling from
 * RubiconTCOBase, including the four USE_CASE bytes.
 */
namespace RunModule;

using DRAREREX.Misc;

using dralaria.brivirio.module.services;


internal class RubiconTCOLaunchEInput : RubiconTCOBase
{
    #region ReactiveUnitBase implementation
    public override dralaria.primitives.consts.UnitType Type
        => dralaria.primitives.consts.UnitType.IO;

    protected override Protocol.TCUsecases Usecase
        => Protocol.TCUsecases.LAUNCH_ENDS_INPUT;
    #endregion

    #region Public constructors
    internal RubiconTCOLaunchEInput(Msg message)
        : base(message)
    {
    }
    #endregion
}
