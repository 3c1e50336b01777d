/*
 * Turns script and TCO records streamed by _rubezhApi into mapped ConfigOut results attached to a
 * given parent unit. Both methods forward each failed transport result as a failed ApiResult and
 * keep enumerating rather than stopping. Each successful script is wrapped in a Config of type
 * AX_RUBEZH_08_SCRIPT and mapped through AutoMapper. Its instruction results from GetInstructions
 * are streamed right after it.
 */
using System.Runtime.CompilerServices;
using System.Text.Json;
using AutoMapper;
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.services.api.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport.models;
using dralaria.primitives.extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_08.module.services.api;

internal partial class GrubberApi : IGrubberApi
{
    #region Реализация IGrubberApi

    //==========================================================================

    public async IAsyncEnumerable<ApiResult<ConfigOut>> GetScriptConfigs(
        IUnit parent,
        [EnumeratorCancellation] CancellationToken token = default)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting scripts", nameof(GrubberApi));

        await foreach (var result in _rubezhApi.GetScriptConfigs(token))
        {
            // A failure is passed on with no value, and the loop goes on to the next record.
            if (result.Success == false)
            {
                yield return ApiResult<ConfigOut>.CreateFrom<RubezhScript>(default, result);
                continue;
            }

            var cfgScript = result.Result;
            var values = new Dictionary<string, object>
            {
                { "config", cfgScript.Config },
                { "number", cfgScript.Number },
                { "name_ptr", cfgScript.NamePtr },
                { "mrun_level", cfgScript.MRunLevel }
            };
            var cfgIn = new Config(string.Empty, "AX_RUBEZH_08_SCRIPT", values);
            // The mapper gets the parent together with the config, so the new unit in cfgOut is
            // tied to the caller's parent.
            var cfgOut = _mapper.Map<ConfigOut>(new ConfigIn(parent, cfgIn));

            // The script is yielded before its instructions, so consumers see the parent unit
            // before its children.
            yield return new ApiResult<ConfigOut>(true, cfgOut);

            // The script's unit and number become the parent and key for its instructions.
            await foreach (var item in GetInstructions(cfgOut.Unit, cfgScript.Number, token))
                yield return item;
        }
    }

    //--------------------------------------------------------------------------

    public async IAsyncEnumerable<ApiResult<ConfigOut>> GetTcoConfigs(
        IUnit parent,
        IEnumerable<int> indexes,
        [EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting TCO's", nameof(GrubberApi));

        await foreach (var result in _rubezhApi.GetTcoConfigs(token))
        {
            if (result.Success == false)
            {
                yield return ApiResult<ConfigOut>.CreateFrom<RubezhTco>(default, result);
                continue;
            }

            // Records that tryConvertToConfig rejects are dropped silently, with no failed result
            // yielded.
            if (tryConvertToConfig(result.Result, out var cfg) == false) continue;

            var cfgOut = _mapper.Map<ConfigOut>(new ConfigIn(parent, cfg));
            yield return new ApiResult<ConfigOut>(true, cfgOut);
        }
    }

    #endregion
}
