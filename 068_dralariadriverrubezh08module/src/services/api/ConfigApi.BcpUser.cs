/*
 * Reads five BCP user values from the shared _root configuration, packs them into one record and
 * sends it through _rubezhApi. The method is an async stream that yields one SetupConfigResult:
 * the failed ApiResult when the call fails, otherwise a success result with an empty error.
 */
using System.Runtime.CompilerServices;
using Microsoft.Extensions.Logging;
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.extensions;
using dralaria.driver.rubezh_08.module.services.api.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.services.api;

internal partial class ConfigApi : IConfigApi
{
    public async IAsyncEnumerable<SetupConfigResult> SetupBcpUserSettings([EnumeratorCancellation] CancellationToken token = default)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Setting up BCP user settings", nameof(ConfigApi));

        var bcpUserAutoRecordActive = _root.GetBcpUserAutoRecordActive();
        var bcpUserPcSend = _root.GetBcpUserPcSend();
        var bcpUserHidType = _root.GetBcpUserHidType();
        var bcpUserHidSerialNumber = _root.GetBcpUserHidSerialNumber();
        var bcpUserElementHw = _root.GetBcpUserElementHw();

        // The record is built positionally, so the arguments keep the order of the five values
        // read above.
        var bcpUserIdRecordData = new RubezhBcpUserIdRecordData(
            bcpUserAutoRecordActive,
            bcpUserPcSend,
            bcpUserHidType,
            bcpUserHidSerialNumber,
            bcpUserElementHw);

        // The caller's token goes on to the device call so it can cancel the request.
        var result = await _rubezhApi.SetupBcpUserSettings(bcpUserIdRecordData, token);
        if (!result.Success)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to change BCP user settings. Error: {1}", nameof(ConfigApi), result.Error);
            yield return new SetupConfigResult(_root, result);
            // Stops the stream so a failure is never followed by the success result below.
            yield break;
        }

        yield return new SetupConfigResult (_root, new ApiResult(true, ""));
    }
}
