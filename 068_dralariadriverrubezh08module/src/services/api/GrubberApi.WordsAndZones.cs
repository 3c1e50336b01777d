/*
 * Streams word and zone records from the Rubezh API as ConfigOut results mapped under a given
 * parent unit. Both methods stop at the first failed record: they pass its failure on as one last
 * result and end. Zones take their child configs from TCO records whose RltZoneName equals the
 * zone's RubezhName. All TCO records are read before any zone is read.
 */
using System.Runtime.CompilerServices;
using dralaria.driver.rubezh_08.module.services.api.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.primitives.poco.interfaces;
using AutoMapper;
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.transport.models;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_08.module.services.api;

internal partial class GrubberApi : IGrubberApi
{
    /// <summary>
    /// Each word becomes one childless config holding its number and text, mapped to exactly one
    /// ConfigOut.
    /// </summary>
    private async IAsyncEnumerable<ApiResult<ConfigOut>> getWordConfigsAsync(
        IUnit parent,
        [EnumeratorCancellation] CancellationToken token = default)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting words", nameof(GrubberApi));
        await foreach (var item in _rubezhApi.GetWordConfigs(token))
        {
            if (!item.Success)
            {
                yield return ApiResult<ConfigOut>.CreateFrom(default, item);
                yield break;
            }
            var x = item.Result;
            var config = new Config(
                string.Empty,
                "AX_RUBEZH_08_WORD",
                new Dictionary<string, object>()
                {
                    { "number", x.Number },
                    { "text", x.Text },
                },
                Array.Empty<Config>());
            var mapped = _mapper.Map<ConfigOut>(new ConfigIn(parent, config));
            yield return new(true, mapped, "");
        }
    }

    private async IAsyncEnumerable<ApiResult<ConfigOut>> getZoneConfigsAsync(
        IUnit parent,
        [EnumeratorCancellation] CancellationToken token = default)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting zones", nameof(GrubberApi));
        // All TCO records are kept in memory because every zone scans the whole list. The 16 only
        // sets the starting capacity, not a limit.
        var tcoList = new List<RubezhTco>(16);
        await foreach (var item in _rubezhApi.GetTcoConfigs(token))
        {
            if (!item.Success)
            {
                yield return ApiResult<ConfigOut>.CreateFrom(default, item);
                yield break;
            }
            tcoList.Add(item.Result);
        }
        // Zones are only requested after the TCO stream has finished with no failure.
        await foreach (var item in _rubezhApi.GetZoneConfigs(token))
        {
            if (!item.Success)
            {
                yield return ApiResult<ConfigOut>.CreateFrom(default, item);
                yield break;
            }
            var zone = item.Result;
            var config = new Config(
                string.Empty,
                "AX_RUBEZH_08_ZONE",
                new Dictionary<string, object>()
                {
                    { "config", zone.Config },
                    { "rubezh_name", zone.RubezhName },
                    { "name_ptr", zone.NamePtr },
                    { "status", zone.Status },
                },
                tcoList
                    .Where(x => x.RltZoneName == zone.RubezhName)
                    .Select(x => {
                        // A TCO that cannot be converted returns default, and the following Where
                        // removes it, so it is dropped from the zone's children without any error.
                        if (!tryConvertToConfig(in x, out var result)) return default;
                        return result;
                    })
                    .Where(x => x != default)
                    .ToArray());
            // Unlike words, a zone maps to a sequence, and each element is yielded as its own
            // success result.
            var mapped = _mapper.Map<IEnumerable<ConfigOut>>(new ConfigIn(parent, config));
            foreach (var zc in mapped)
                yield return new(true, zc, "");
        }
    }
}
