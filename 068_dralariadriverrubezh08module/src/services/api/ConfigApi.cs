/*
 * Builds device configuration records from driver units and writes them through IRubezhApi,
 * returning each outcome as a SetupConfigResult tied either to a unit or to the root node. TCO and
 * SU units are first turned into DTOs by a type switch, and an unmatched type yields a failed
 * result without any write. For a TCO record the hardware element is adjusted using the SU node
 * found by serial among the root's nodes before it is written. BCP settings are read from the root
 * node's getters and written through a shared one-item async sequence. Failed writes are logged
 * and returned as results, not thrown.
 */
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.extensions;
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.services.api.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport.models;
using dralaria.lib.driver.abstraction;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System.Runtime.CompilerServices;

namespace dralaria.driver.rubezh_08.module.services.api
{
    internal partial class ConfigApi : IConfigApi
    {
        private readonly ILogger _logger;
        private readonly IStringLocalizer _localizer;
        private readonly IRubezhApi _rubezhApi;
        /// <summary>
        /// Root of the node tree. The TCO path searches its nodes for the holding SU, the BCP
        /// writers read all their values from its getters, and BCP results are reported against it.
        /// </summary>
        private readonly RootNode<IRubezhApi> _root;

        /// <summary>
        /// Stores the collaborators as given, and nothing is contacted until a setup method is
        /// called.
        /// </summary>
        public ConfigApi(ILogger logger, IStringLocalizer localizer, IRubezhApi rubezhApi, RootNode<IRubezhApi> root)
        {
            _logger = logger;
            _localizer = localizer;
            _rubezhApi = rubezhApi;
            _root = root;
        }

        /// <summary>
        /// Writes the unit's TCO record, its hardware element chosen by the SU that holds it.
        /// </summary>
        public async ValueTask<SetupConfigResult> SetupTcoSettings(ITcoUnit tcoUnit, CancellationToken token)
        {
            _logger.LogDebug(Driver.LogId, "[{0}] Setting up TCO's settings", nameof(ConfigApi));

            // The first matching arm wins, so a unit implementing several of these interfaces is
            // converted by the earliest one listed, and a unit matching none becomes null.
            RubezhTco? tco = tcoUnit switch
            {
                ITcoAlarmUnit unit => unit.ToDto(),
                ITcoApUnit unit => unit.ToDto(),
                ITcoAsptUnit unit => unit.ToDto(),
                ITcoEdUnit unit => unit.ToDto(),
                ITcoFireUnit unit => unit.ToDto(),
                ITcoPanicUnit unit => unit.ToDto(),
                ITcoSluiceUnit unit => unit.ToDto(),
                ITcoTechnoUnit unit => unit.ToDto(),
                ITcoTerminalUnit unit => unit.ToDto(),
                _ => null
            };
            // Unsupported TCO kinds stop here, before the SU lookup or any write, and come back as
            // a failed result for that unit.
            if (tco is null)
            {
                _logger.LogWarning(Driver.LogId, "[{0}] Failed to parse TCO settings. Uid: {1}", nameof(ConfigApi), tcoUnit.Uid);
                // The failure result carries the unit itself, so the caller can tell which unit
                // was rejected.
                return new SetupConfigResult(tcoUnit, new ApiResult(false, "Failed to parse TCO settings"));
            }

            // Picks the SU whose serial equals the serial the TCO unit reports for its holder.
            // Among several matches the first in GetNodes order is taken, and with no match
            // FirstOrDefault yields null.
            var hidNode = _root.GetNodes().OfType<ISuUnit>().FirstOrDefault(x => x.GetSerial() == tcoUnit.GetHidSerial());
            // The record is copied with only HwElement replaced. GetHwElement also receives the
            // DTO's current HwElement, so the value mapped by ToDto is an input to the adjusted
            // one.
            tco = tco with { HwElement = GetHwElement(hidNode!, tcoUnit, tco.HwElement) };

            // The write sends the adjusted copy, and the caller's token is passed through so the
            // device call can be cancelled.
            var setResult = await _rubezhApi.ChangeTcoConfig(tco, token);
            // A failed write is logged but not retried, and its result still goes back to the
            // caller unchanged.
            if (!setResult.Success)
                _logger.LogError(Driver.LogId, "[{0}] Failed to change TCO settings. Error: {1}", nameof(ConfigApi), setResult.Error);

            // The device result is returned as it is on both success and failure, unlike the SU
            // path, which replaces a success with a fresh result.
            return new SetupConfigResult(tcoUnit, setResult);
        }

        /// <summary>
        /// Wraps one BCP write as an async sequence that yields exactly one result. As an iterator
        /// it runs nothing until enumerated, so the root getters inside each write lambda are read
        /// at enumeration time, not when a SetupBcp method is called. EnumeratorCancellation lets a
        /// token given through WithCancellation reach this parameter and so the write. An exception
        /// thrown while building the data escapes the enumeration instead of becoming a failed
        /// result. For example, byte.Parse on a licence entry such as "300" throws
        /// OverflowException.
        /// </summary>
        private async IAsyncEnumerable<SetupConfigResult> setup(string name, Func<CancellationToken, ValueTask<ApiResult>> write,
            [EnumeratorCancellation] CancellationToken token)
        {
            // The name only labels the log lines; it does not choose what is written.
            _logger.LogDebug(Driver.LogId, "[{0}] Setting up BCP {1} settings", nameof(ConfigApi), name);
            // The delegate both builds the data record and performs the device call, with this
            // token.
            var result = await write(token);
            if (!result.Success)
                _logger.LogError(Driver.LogId, "[{0}] Failed to change BCP {1} settings. Error: {2}", nameof(ConfigApi), name, result.Error);
            // The result is tied to the root node, because these settings are read from the root
            // rather than from any single unit.
            yield return new SetupConfigResult(_root, result);
        }

        /// <summary>
        /// Access record built from the admin password, try count, lockout time and auto-close
        /// time, passed positionally, so the argument order must match RubezhBcpAccessData's
        /// parameters.
        /// </summary>
        private IAsyncEnumerable<SetupConfigResult> SetupBcpAccessSettings(CancellationToken token) =>
            setup("access", t => _rubezhApi.SetupBcpAccessSettings(new RubezhBcpAccessData(_root.GetBcpAccessAdminPass(),
                _root.GetBcpAccessTryNumber(), _root.GetBcpAccessLockoutTime(), _root.GetBcpAccessAutoCloseTime()), t), token);

        /// <summary>
        /// Printer record built from the code page, mode and end-of-line mode, followed by eight
        /// filter values, all passed positionally in RubezhBcpPrinterData's parameter order.
        /// </summary>
        private IAsyncEnumerable<SetupConfigResult> SetupBcpPrinterSettings(CancellationToken token) =>
            setup("printer", t => _rubezhApi.SetupBcpPrinterSettings(new RubezhBcpPrinterData(_root.GetBcpPrinterCodePage(),
                _root.GetBcpPrinterMode(), _root.GetBcpPrinterEolMode(), _root.GetBcpPrinterFilterAccessInfo(),
                _root.GetBcpPrinterFilterAlarmInfo(), _root.GetBcpPrinterFilterEdInfo(), _root.GetBcpPrinterFilterTechnoInfo(),
                _root.GetBcpPrinterFilterOtherInfo(), _root.GetBcpPrinterFilterAlarm(), _root.GetBcpPrinterFilterTrouble(),
                _root.GetBcpPrinterFilterConfig()), t), token);

        // The licences are kept as the download shows them: their bytes in decimal, space-separated.
        private IAsyncEnumerable<SetupConfigResult> SetupBcpPcSettings(CancellationToken token) =>
            setup("pc", t => _rubezhApi.SetupBcpPcSettings(new RubezhBcpPcData(_root.GetBcpPcRemoteConsoleDisable(),
                _root.GetBcpPcRemoteConfigMode(), _root.GetBcpPcRemoteControlMode(), _root.GetBcpPcRegConnectLost(),
                _root.GetBcpPcMode(), _root.GetBcpPcBaudRate(), _root.GetBcpPcInterface(),
                _root.GetBcpPcProtocolLicense().Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(byte.Parse).ToArray(),
                _root.GetBcpPcControlLicense().Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(byte.Parse).ToArray()), t), token);

        /// <summary>
        /// Pin-code record holding the single forcing pin code read from the root.
        /// </summary>
        private IAsyncEnumerable<SetupConfigResult> SetupBcpForcingPinCodeSettings(CancellationToken token) =>
            setup("forcing pin code", t => _rubezhApi.SetupBcpForcingPinCodeSettings(
                new RubezhBcpForcingPinCodeData(_root.GetBcpForcingPinCode()), t), token);

        /// <summary>
        /// Extra record built from ten root values: GSM terminal settings, two line mode and
        /// baud-rate pairs, the majority-logic work time, and the SuTa and SuVs values, passed
        /// positionally.
        /// </summary>
        private IAsyncEnumerable<SetupConfigResult> SetupBcpExtraSettings(CancellationToken token) =>
            setup("extra", t => _rubezhApi.SetupBcpExtraSettings(new RubezhBcpExtraData(_root.GetBcpExtraGsmTerminalDcsUnicode(),
                _root.GetBcpExtraZoneArmStateOnReaderIndicatorDisable(), _root.GetBcpExtraLine1Mode(), _root.GetBcpExtraLine1BaudRate(),
                _root.GetBcpExtraLine2Mode(), _root.GetBcpExtraLine2BaudRate(), _root.GetBcpExtraGsmTerminalPrefix(),
                _root.GetBcpExtraMajorityLogicWorkTime(), _root.GetBcpExtraSuTa(), _root.GetBcpExtraSuVs()), t), token);

        /// <summary>
        /// Network record built from five timing intervals: packet send, acknowledgement wait,
        /// connection loss, connection not established, and connection check.
        /// </summary>
        private IAsyncEnumerable<SetupConfigResult> SetupBcpNetworkSettings(CancellationToken token) =>
            setup("network", t => _rubezhApi.SetupBcpNetworkSettings(new RubezhBcpNetworkData(
                _root.GetBcpNetworkIntervalForSendPacket(), _root.GetBcpNetworkIntervalForAckWaiting(),
                _root.GetBcpNetworkIntervalForLossConnect(), _root.GetBcpNetworkIntervalForConnectNotEstablish(),
                _root.GetBcpNetworkIntervalForCheckConnect()), t), token);

        /// <summary>
        /// Converts an SU unit to its DTO and writes it with ChangeSuConfig, returning a result
        /// tied to that unit.
        /// </summary>
        public async ValueTask<SetupConfigResult> SetupSuSettings(ISuUnit suUnit, CancellationToken token)
        {
            _logger.LogDebug(Driver.LogId, "[{0}] Setting up SU's settings", nameof(ConfigApi));

            // As with TCO units, the first matching interface arm decides the conversion, so the
            // order of these arms matters for units that implement more than one.
            var suSettings = suUnit switch
            {
                ISuBcpUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuBra03Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuSk01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuNcTrain01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuUps07Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuCrd02Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuNclb01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuNced01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuNcTrain02Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuNccrd01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuCrd02KUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuPuo02Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuPu02Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuBis01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuNcTrain03Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuNcTrain04Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuSkau01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuSkusk01RUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuPu03Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuBos250Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuMicros102Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuPpo01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuSkup01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuPpd01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuSkas01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuNced02Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuSkva01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuR020Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuDktpUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuPuo03Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuSku01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuSkashUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuPpkpRubiconUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuBiuUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuKa2RubiconUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuSkkbUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuMbpsd01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuMbpkr03Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuMbpdu01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuKd2RubiconUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuSkpi01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuKa1RubiconMicroUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuKa2RubiconMiniUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuContactIdUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuKrladogaUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuPuo03RUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuTenzomUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuKa1AdapterUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuNevodUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuUps08Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuKa2Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuSkau03Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuKa3Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuAtbi01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuBrexUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuNced06Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuOmegaPrismaUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuOmegaImpulsUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuSkas06Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuNcTrain01_16Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuIdpkr01DUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuBis02Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuMicros101Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuSkas06ModuleUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuMbpsf04Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuShkuUnit suSettingsValue => suSettingsValue.ToDto(),
                _ => null
            };

            // A unit type with no arm falls to null and is reported as a parse failure, not as an
            // exception. An unsupported unit never reaches the device, so nothing is written for it.
            if (suSettings is null)
            {
                _logger.LogWarning(Driver.LogId, "[{0}] Failed to parse SU settings. Uid: {1}", nameof(ConfigApi), suUnit.Uid);

                var parseError = new ApiResult(false, "Failed to parse SU settings");
                return new SetupConfigResult(suUnit, parseError);
            }

            // Reached only with a non-null DTO, so every write here is for a supported SU kind.
            var setResult = await _rubezhApi.ChangeSuConfig(suSettings, token);

            if (!setResult.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to change SU settings. Error: {1}", nameof(ConfigApi), setResult.Error);

                // On failure the device's own result is returned, so its error text reaches the
                // caller.
                return new SetupConfigResult(suUnit, setResult);
            }

            // On success a new result with Success set to true replaces the device's result, so
            // any other content of setResult is not passed on.
            return new SetupConfigResult(suUnit, new ApiResult(true, ""));
        }
    }
}
