/*
 * Reads the mode and baud settings for both SU lines from the configuration root and sends them to
 * the device in one Rubezh API call, streaming back exactly one SetupConfigResult.
 */
namespace dralaria.driver.rubezh_08.module.services.api;

using System.Runtime.CompilerServices;
using extensions;
using interfaces;
using Microsoft.Extensions.Logging;
using models;
using consts;
using transport.models;

internal partial class ConfigApi : IConfigApi
{
    public async IAsyncEnumerable<SetupConfigResult> SetupSuLinesConfig(
        [EnumeratorCancellation] CancellationToken cancellationToken)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Setting up BCP SU lines settings", nameof(ConfigApi));
        
        var su1Mode = _root.GetBcpSuLine1Mode<IRubezhApi>();
        var su1Baud = _root.GetBcpSuLine1Baud<IRubezhApi>();
        var su2Mode = _root.GetBcpSuLine2Mode<IRubezhApi>();
        var su2Baud = _root.GetBcpSuLine2Baud<IRubezhApi>();

        var suLineData = new RubezhBcpRNetData(su1Mode, su1Baud, su2Mode, su2Baud);
        var setup = await _rubezhApi.SetupBcpRNetSettings(suLineData, cancellationToken);

        if (setup.Success == false)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to change BCP SU lines settings. Error: {1}",
                nameof(ConfigApi),
                setup.Error);
            
            // Passes the API result through so its error reaches the caller, then stops so no
            // success result follows.
            yield return new SetupConfigResult(_root, setup);
            yield break;
        }
        
        // Success is reported with a new result carrying an empty error string.
        yield return new SetupConfigResult(_root, new ApiResult(true, string.Empty));
    }
}
