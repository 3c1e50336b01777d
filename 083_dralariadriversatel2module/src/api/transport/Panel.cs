/*
 * Holds the alarm panel's identity and status as read over a Transport: its type, version, zone
 * limit, clock and several status flags. Init must run first, using the transport given to the
 * constructor. It reads the version and then derives MaxZones from the type. ReadTime and
 * ReadPanelState send the same clock-and-status command but fill separate properties.
 * ReadPanelVersion and ReadPanelState both overwrite DataOk, so it reflects whichever ran last.
 */
namespace dralaria.driver.satel2.module.api.transport;

using System;
using System.Threading.Tasks;
using System.Threading;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Localization;

//****************************************************************************
internal class Panel
{
    private DateTime _panelTime;
    private readonly ILogger _logger;
    private readonly IStringLocalizer _localizer;
    private readonly Transport _transport;

    //------------------------------------------------------------------
    public Panel(ILogger logger, IStringLocalizer localizer)
    {
        SummOfStates = new bool[47];
        _logger = logger;
        _localizer = localizer;
    }

    /// <summary>
    /// Init and ReadPanelVersion use the transport given here, while ReadTime and ReadPanelState
    /// take theirs as a parameter.
    /// </summary>
    public Panel(Transport transport, ILogger logger, IStringLocalizer localizer) : this(logger, localizer)
    {
        _transport = transport;
    }


    public async Task Init(CancellationToken token)
    {
        // The version read must come first because SetMaxZones uses Type. If the read fails, Type
        // stays INTEGRA_24 (value 0), which gives 24 zones.
        await ReadPanelVersion(_transport, token);
        SetMaxZones();
    }
    internal bool DataOk { get; private set; }

    internal enum PanelType : byte
    {
        INTEGRA_24 = 0x00,
        INTEGRA_32 = 0x01,
        INTEGRA_64 = 0x02,
        INTEGRA_128 = 0x03,
        INTEGRA_128_WRL_SIM300 = 0x04,
        INTEGRA_128_WRL_LEON = 0x84,
        INTEGRA_64_PLUS = 0x42,
        INTEGRA_128_PLUS = 0x43,
        INTEGRA_256_PLUS = 0x48,
        /// <summary>
        /// This is the fallback used when the version answer cannot be read.
        /// </summary>
        INTEGRA_ = 0xFF,
        // The user-count table's other names, on byte codes that no panel answers with.
        INTEGRA = 0xF0,
        INTEGRA_Plus = 0xF1,
        INTEGRA_128_WRL_LT = 0xF2,
        INTEGRA_256_WRL_LT = 0xF3,
        INTEGRA_256 = 0xF4
    }
    internal PanelType Type { get; private set; }

    internal ushort MaxZones { get; private set; }

    void SetMaxZones ()
    {
        // The zone count is parsed from the enum name, e.g. INTEGRA_128_WRL_LEON gives 128; a type
        // whose name has no count (INTEGRA_, or an unlisted byte) gets the largest, 256.
        var split = Type.ToString().Split('_');
        MaxZones = split.Length > 1 && ushort.TryParse(split[1], out var zones) ? zones : (ushort)256;
    }

    internal string TypeAsString
    {
        get
        {
            // For example, INTEGRA_128_PLUS shows as "INTEGRA 128 PLUS", and an unlisted code
            // shows as its number.
            return Type.ToString().Replace("_", " ");
        }
    }

    internal string Version { get; private set; }
    internal bool EnglishLanguage { get; private set; }
    internal bool StoredInFlash { get; private set; }

    // Command 0x7E panel version response
    private async Task ReadPanelVersion(Transport transport, CancellationToken token)
    {
        var data = new SatelPacket(Proto.Commands.CMD_INTEGRA_version);
        var answer = await transport.DoCommandAsync(data, token);
        if (answer != null)
        {
            try
            {
                // A data block too short to index lands in the catch below, which marks the type
                // unknown and the data as not OK.
                Type = (PanelType)answer.Data[0];
            }
            catch (Exception ex)
            {
                Type = PanelType.INTEGRA_;

                _logger.LogInformation(
                    $"{Functions.Localize(_localizer,"UnknownPanel")}; Exception: {ex.Message}");
                DataOk = false;
                return;
            }

            EnglishLanguage = answer.Data[12] == 1;
            StoredInFlash = answer.Data[13] == 0xFF;

            var versionStr = answer.GetDataAsStrings();
            // Element 0 is the type byte, so the version text is built from elements 1 to 11 in
            // the shape "a.bc defg-hi-jk".
            Version = versionStr[1] + "." + versionStr[2] + versionStr[3] + " " + versionStr[4] + versionStr[5] + versionStr[6] + versionStr[7] + "-" + versionStr[8] + versionStr[9] + "-" + versionStr[10] + versionStr[11];
            DataOk = true;
        }
        else
        {
            DataOk = false;
        }
    }

    internal bool ServiceMode { get; private set; }
    internal bool TroublesInTheSystem { get; private set; }
    internal bool ACU_100_present { get; private set; }
    internal bool INT_RX_present { get; private set; }
    internal bool TroublesMemorySet { get; private set; }
    internal bool Grade2_Grade3 { get; private set; }
    internal DateTime Time
    {
        get
        {
            return _panelTime;
        }
    }

    internal bool[] SummOfStates { get; set; }

    // Command 0x1A panel time response
    internal async Task<bool> ReadTime(Transport transport, CancellationToken token)
    {
        var data = new SatelPacket(Proto.Commands.CMD_RTC_and_basic_status_bits);
        var answer = await transport.DoCommandAsync(data, token);
        if (answer != null)
        {
            // Each of the seven bytes is printed as two hex digits that are read back as decimal,
            // so 0x59 becomes "59". This gives the form yyyy-MM-dd HH:mm:ss. If parsing fails, the
            // time becomes DateTime.MinValue, yet the method still returns true.
            DateTime.TryParse(
                string.Format("{0:X2}{1:X2}-{2:X2}-{3:X2} {4:X2}:{5:X2}:{6:X2}", answer.Data[0], answer.Data[1],
                    answer.Data[2], answer.Data[3], answer.Data[4], answer.Data[5], answer.Data[6]),
                out _panelTime);
            return true;
        }

        return false;
    }

    internal async Task ReadPanelState(Transport transport, CancellationToken token)
    {
        var data = new SatelPacket(Proto.Commands.CMD_RTC_and_basic_status_bits);
        var answer = await transport.DoCommandAsync(data, token);
        if (answer != null)
        {
            // The flags are picked from the answer's bit list by fixed index. With no answer they
            // keep their old values and DataOk is cleared.
            var aData = answer.GetDataAsCommandsBits();
            ServiceMode = aData[63];
            TroublesInTheSystem = aData[62];
            ACU_100_present = aData[71];
            INT_RX_present = aData[70];
            TroublesMemorySet = aData[69];
            Grade2_Grade3 = aData[68];

            DataOk = true;
        }
        else
        {
            DataOk = false;
        }
    }
}
