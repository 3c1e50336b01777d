/*
 * Shared base for output TCOs. Before the usual status handling, it compares ON in the new short
 * statuses with _currentStates. It sends PRCEV0043 when ON appears and PRCEV0044 when it
 * disappears, then hands off to RubiconTCOBase.ProcessStatus.
 */
namespace RunModule;

using DRAREREX.Misc;

using dralaria.brivirio.module.services;
using System.Linq;


internal abstract class RubiconTCOOutputBase(Msg message) : RubiconTCOBase(message)
{
    #region Public methods
    internal override void ProcessStatus(RubiconStatus status)
    {
        var statuses = Utils.GetShortStatuses(status.Status);

        if (statuses.Contains(ShortStatuses.ON))
        {
            if (!_currentStates.Contains(ShortStatuses.ON.ToString()))
                SendMessage("PRCEV0043", "");
        }
        else if (_currentStates.Contains(ShortStatuses.ON.ToString()))
        {
            SendMessage("PRCEV0044", "");
        }

        base.ProcessStatus(status);
    }
    #endregion
}
