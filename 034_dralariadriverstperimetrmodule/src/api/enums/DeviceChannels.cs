/*
 * Maps each protocol id to the number of channels a loop device of that kind gets; AlarmLoopDevice
 * reads it when building its channel list.
 */
namespace dralaria.driver.st_perimetr.module.api.enums;

internal static class DeviceChannels
{
    /// <summary>
    /// Only BS2, CONTACT_SHS, VIBRO and RMO have two channels; every other listed id has none.
    /// </summary>
    private static Dictionary<ProtocolId, byte> Channels = new()
    {
        { ProtocolId.UNKNOWN, 0 },
        { ProtocolId.BS1, 0 },
        { ProtocolId.BS2, 2 },
        { ProtocolId.BR, 0 },
        { ProtocolId.BSR, 0 },
        { ProtocolId.RMC_M, 0 },
        { ProtocolId.RMC_VU, 0 },
        { ProtocolId.RTC_VU, 0 },
        { ProtocolId.RMC_VU_1, 0 },
        { ProtocolId.RTC_VU_1, 0 },
        { ProtocolId.KD_SCOP, 0 },
        { ProtocolId.SHC_RD_SCOP, 0 },
        { ProtocolId.PUI32, 0 },
        { ProtocolId.CONTACT_SHS, 2 },
        { ProtocolId.TANTAL_200, 0 },
        { ProtocolId.TANTAL_600, 0 },
        { ProtocolId.ANTIRIS_24_80, 0 },
        { ProtocolId.ANTIRIS_5_8_40, 0 },
        { ProtocolId.ANTIRIS_24_40, 0 },
        { ProtocolId.ANTIRIS_5_8_20, 0 },
        { ProtocolId.ANCHAR_40, 0 },
        { ProtocolId.DPR_200P, 0 },
        { ProtocolId.DPR_150M, 0 },
        { ProtocolId.OPI_50M, 0 },
        { ProtocolId.RMC_NU, 0 },
        { ProtocolId.RTC_NU, 0 },
        { ProtocolId.DPR_200, 0 },
        { ProtocolId.VIBRO, 2 },
        { ProtocolId.DV, 0 },
        { ProtocolId.RMO, 2 }
    };

    internal static byte GetChannel(int id)
    {
        byte res = 0;
        // TryGetValue leaves res at 0 for an id not in the table, so an unlisted id yields no
        // channels instead of throwing.
        Channels.TryGetValue((ProtocolId)id, out res);
        return res;
    }
}
