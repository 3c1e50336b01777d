/*
 * Handles the FIRE use case, changing only how a status becomes a state string.
 */
namespace RunModule;

using DRAREREX.Misc;
using System.Linq;

using dralaria.brivirio.module.services;

internal class RubiconTCOFire : RubiconTCOBase
{
    #region ReactiveUnitBase implementation
    public override dralaria.primitives.consts.UnitType Type
        => dralaria.primitives.consts.UnitType.IO;

    protected override Protocol.TCUsecases Usecase
        => Protocol.TCUsecases.FIRE;
    #endregion

    #region Public constructors
    internal RubiconTCOFire(Msg message)
        : base(message)
    {
    }
    #endregion

    #region Public methods
    internal override void ProcessStatus(RubiconStatus status)
    {
        StatesReceived = true;
        // Unlike the base, NORM is not replaced by OFF: {NORM} sends "NORM", and the highest short
        // status is sent as it is.
        compareAndSendNewStates(Utils.GetShortStatuses(status.Status).Max().ToString());
    }
    #endregion
}
