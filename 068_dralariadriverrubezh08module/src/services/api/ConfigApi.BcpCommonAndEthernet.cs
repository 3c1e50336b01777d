/*
 * Pushes the BCP's common and Ethernet settings from `_root` to the device through `_rubezhApi`,
 * reporting the outcome as an async stream of `SetupConfigResult`. Each method reads its values
 * with the generic `_root` getters and packs them into one data record for a single device call.
 * Every path yields one result carrying `_root` and then ends. The Ethernet method checks its
 * address strings before contacting the device, and stops at the first one that does not parse.
 */
using System.Net;
using System.Runtime.CompilerServices;
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.extensions;
using dralaria.driver.rubezh_08.module.services.api.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport.models;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_08.module.services.api;

/// <summary>
///     Represents a config api.
/// </summary>
internal partial class ConfigApi : IConfigApi
{
    /// <remarks>
    /// An async iterator.
    /// </remarks>
    private async IAsyncEnumerable<SetupConfigResult> SetupBcpCommonConfig(
           [EnumeratorCancellation] CancellationToken cancellationToken)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Setting up BCP common settings", nameof(ConfigApi));

        // All six values are read before the device call and passed unchanged into
        // `RubezhBcpCommonData`, so any checking of them is left to the receiving side.
        var isBeepingDisabled = _root.GetBcpCommonKbdBeepDisable<IRubezhApi>();
        var isLcdForcedInit = _root.GetBcpCommonLcdForcedInit<IRubezhApi>();
        var isCheckingBatteryDisabled = _root.GetBcpCommonDisableCheckBatt<IRubezhApi>();
        var language = _root.GetBcpCommonLanguage<IRubezhApi>();
        var backlightingMode = _root.GetBcpCommonBacklightingMode<IRubezhApi>();
        var fastRsProgramRun = _root.GetBcpCommonFastRsProgramRun<IRubezhApi>();
        var data = new RubezhBcpCommonData(isBeepingDisabled, isLcdForcedInit, isCheckingBatteryDisabled, language,
            backlightingMode, fastRsProgramRun);
        var result = await _rubezhApi.SetupBcpCommonSettings(data, cancellationToken);
        // On failure the device's own `ApiResult` is yielded as is, so the caller sees its error
        // text. The `yield break` stops the success result below from following it.
        if (!result.Success)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to change BCP common settings. Error: {1}",
                nameof(ConfigApi),
                result.Error);

            yield return new SetupConfigResult(_root, result);
            yield break;
        }

        // The success result is built here with an empty error string rather than reusing the
        // device's result.
        yield return new SetupConfigResult(_root, new ApiResult(Success: true, string.Empty));
    }
    /// <remarks>
    /// An async iterator.
    /// </remarks>
    private async IAsyncEnumerable<SetupConfigResult> SetupBcpEthernetConfig(
            [EnumeratorCancellation] CancellationToken cancellationToken)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Setting up BCP ethernet settings", nameof(ConfigApi));

        // The four addresses are parsed in the order IP, subnet, gateway, PC IP. For example, if
        // the IP parses but the subnet string does not, only the subnet error is logged and
        // yielded, and `SetupBcpEthernetSettings` is never called.
        var ipStr = _root.GetBcpEthernetIp<IRubezhApi>();
        if (!IPAddress.TryParse(ipStr, out var ip))
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to parse BCP ethernet IP", nameof(ConfigApi));
            yield return new SetupConfigResult(_root, new ApiResult(false, "Failed to parse BCP ethernet IP"));
            yield break;
        }

        var subnetmaskStr = _root.GetBcpEthernetSubnet<IRubezhApi>();
        if (!IPAddress.TryParse(subnetmaskStr, out var subnet))
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to parse BCP subnet", nameof(ConfigApi));
            yield return new SetupConfigResult(_root, new ApiResult(false, "Failed to parse BCP subnet"));
            yield break;
        }

        var gateStr = _root.GetBcpEthernetGate<IRubezhApi>();
        if (!IPAddress.TryParse(gateStr, out var gate))
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to parse BCP gate", nameof(ConfigApi));
            yield return new SetupConfigResult(_root, new ApiResult(false, "Failed to parse BCP gate"));
            yield break;
        }

        var pcIpStr = _root.GetBcpEthernetPcIp<IRubezhApi>();
        if (!IPAddress.TryParse(pcIpStr, out var pcIp))
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to parse BCP PC IP", nameof(ConfigApi));
            yield return new SetupConfigResult(_root, new ApiResult(false, "Failed to parse BCP PC IP"));
            yield break;
        }

        // These flags and ports are not validated here; they reach `RubezhBcpEthernetData` exactly
        // as the getters return them.
        var isWebConsoleDisabled = _root.GetBcpEthernetWebConsoleDisable<IRubezhApi>();
        var pcProtocol = _root.GetBcpEthernetPcProtocol<IRubezhApi>();
        var isErrorsCaching = _root.GetBcpEthernetErrorReg<IRubezhApi>();
        var pcPort = _root.GetBcpEthernetPcPort<IRubezhApi>();
        var bcpPort = _root.GetBcpEthernetBcpPort<IRubezhApi>();
        var echoPort = _root.GetBcpEthernetOutPort<IRubezhApi>();

        var data = new RubezhBcpEthernetData(isWebConsoleDisabled, pcProtocol, isErrorsCaching, ip, subnet, gate, pcIp,
            pcPort, bcpPort, echoPort);
        // This call is reached only after all four addresses have been parsed into `IPAddress`
        // values.
        var result = await _rubezhApi.SetupBcpEthernetSettings(data, cancellationToken);
        if (!result.Success)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to change BCP ethernet settings. Error: {1}",
                nameof(ConfigApi),
                result.Error);

            // The device's result is passed through unchanged, matching the failure handling in
            // `SetupBcpCommonConfig`.
            yield return new SetupConfigResult(_root, result);
            yield break;
        }

        yield return new SetupConfigResult(_root, new ApiResult(Success: true, string.Empty));
    }
}
