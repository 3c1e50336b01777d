namespace RunModule;

using DRAREREX.Misc;

using dralaria.brivirio.module.services;


/// <summary>
/// Launch-ends input; configuration, status mapping and operator commands are inherited unchanged
/// from RubiconTCOBase.
/// </summary>
internal class RubiconTCOLaunchEInput : RubiconTCOBase
{
    #region ReactiveUnitBase implementation
    public override consts.UnitType Type
        => consts.UnitType.TCO;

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
