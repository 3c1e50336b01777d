namespace RunModule;

using DRAREREX.Misc;

using dralaria.brivirio.module.services;


/// <summary>
/// Technological input; configuration, status mapping and operator commands are inherited unchanged
/// from RubiconTCOBase.
/// </summary>
internal class RubiconTCOTechnoInput : RubiconTCOBase
{
    #region ReactiveUnitBase implementation
    public override consts.UnitType Type
        => consts.UnitType.TCO;

    protected override Protocol.TCUsecases Usecase
        => Protocol.TCUsecases.TECHNO_INPUT;
    #endregion

    #region Public constructors
    internal RubiconTCOTechnoInput(Msg message)
        : base(message)
    {
    }
    #endregion
}
