namespace RunModule;

using dralaria.brivirio.module.services;
using DRAREREX.Misc;

/// <summary>
/// Alarm-input technical output; inherits all configuration, status and command handling from
/// RubiconTCOBase and only fixes the use case.
/// </summary>
internal class RubiconTCOAlarmInput(Msg message) : RubiconTCOBase(message)
{
    #region ReactiveUnitBase implementation
    public override consts.UnitType Type
        => consts.UnitType.TCO;

    protected override Protocol.TCUsecases Usecase
        => Protocol.TCUsecases.ALARM_INPUT;
    #endregion

    #region Public methods

    #endregion
}
