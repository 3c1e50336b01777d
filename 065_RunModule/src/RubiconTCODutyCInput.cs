namespace RunModule;

using DRAREREX.Misc;

using dralaria.brivirio.module.services;


/// <summary>
/// Duty-control input; configuration, status mapping and operator commands are inherited unchanged
/// from RubiconTCOBase.
/// </summary>
internal class RubiconTCODutyCInput : RubiconTCOBase
{
    #region ReactiveUnitBase implementation
    public override consts.UnitType Type
        => consts.UnitType.TCO;

    protected override Protocol.TCUsecases Usecase
        => Protocol.TCUsecases.DUTY_CONTROL_INPUT;
    #endregion

    #region Public constructors
    internal RubiconTCODutyCInput(Msg message)
        : base(message)
    {
    }
    #endregion
}
