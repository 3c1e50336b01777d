/*
 * Reads the version of the ETHM-1 / INT-RS communication module and keeps the parsed version text
 * and its capability flags.
 */
namespace dralaria.driver.satel2.module.api.transport;

using System.Linq;
using System.Threading.Tasks;
using System.Threading;

//****************************************************************************
internal class Module_INTRS_ETHM
{
    internal string Version { get; private set; }
    /// <summary>
    /// This stays null until a read succeeds, and is true when the first version element is "2".
    /// </summary>
    internal bool? IsVersion2 { get; private set; }
    internal bool Serve32 { get; private set; }
    internal bool ServeBit1 { get; private set; }

    //------------------------------------------------------------------
    public Module_INTRS_ETHM()
    {
        Version = null;
    }

    // 124 -> 125 Informacja o wersji modułu/interfejsu ETHM-1, INT-RS
    internal async Task<bool> ReadIntrsEthmModuleVersion(Transport transport, CancellationToken token)
    {
        var data = new SatelPacket(Proto.Commands.CMD_INT_RS_ETHM_1_module_version);
        var answer = await transport.DoCommandAsync(data, token);
        // With no answer, every property keeps its old value and the method reports false.
        if (answer == null) return false;

        var versionStr = answer.GetDataAsStrings();
        // Elements 0 to 10 are laid out as "a.bc defg-hi-jk". An answer with fewer than eleven
        // elements throws here.
        Version = versionStr[0] + "." + versionStr[1] + versionStr[2] + " " + versionStr[3] + versionStr[4] + versionStr[5] + versionStr[6] + "-" + versionStr[7] + versionStr[8] + "-" + versionStr[9] + versionStr[10];
        IsVersion2 = versionStr[0] == "2";
        // The capability flags come from bits 0 and 1 of the last data byte.
        Serve32 = BitUtils.GetBit(answer.Data.Last(), 0);
        ServeBit1 = BitUtils.GetBit(answer.Data.Last(), 1);
        return true;
    }
}
