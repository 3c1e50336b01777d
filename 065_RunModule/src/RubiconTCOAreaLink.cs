/*
 * Handles the AREA_LINK use case. Unlike the base class, it takes its state from area statuses and
 * sends four zero bytes as use-case data instead of the USE_CASE parameters.
 */
namespace RunModule;

using DRAREREX.Misc;
using System.Linq;

using dralaria.brivirio.module.services;

internal class RubiconTCOAreaLink : RubiconTCOBase
{
    #region ReactiveUnitBase implementation
    public override dralaria.primitives.consts.UnitType Type
        => dralaria.primitives.consts.UnitType.IO;

    protected override Protocol.TCUsecases Usecase
        => Protocol.TCUsecases.AREA_LINK;
    #endregion

    #region Public constructors
    internal RubiconTCOAreaLink(Msg message)
        : base(message)
    {
    }
    #endregion

    #region Public methods
    internal override void ProcessStatus(RubiconStatus status)
    {
        StatesReceived = true;
        // Only the highest-ordered area status is sent, and there is no NORM-to-OFF substitution
        // as in the base; an empty result from GetAreaStatuses would throw at Max.
        compareAndSendNewStates(Utils.GetAreaStatuses(status.Status, true).Max().ToString());
    }
    #endregion

    #region Protected methods
    protected override System.Collections.Generic.List<byte> getUscasesData()
    {
        // Fixed data of four zero bytes, so the USE_CASE_0 to USE_CASE_3 parameters have no effect
        // for this use case.
        return System.Linq.Enumerable.ToList(Enumerable.Repeat<byte>((byte)0, 4));
    }
    #endregion
}
