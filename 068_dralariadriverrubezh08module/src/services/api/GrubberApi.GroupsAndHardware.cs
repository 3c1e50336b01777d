/*
 * Streams group and hardware-device configurations from the underlying Rubezh API as
 * ApiResult<ConfigOut> values. Both methods walk a source enumerator, forward failed responses as
 * failed results and map successes through AutoMapper into ConfigOut under the given parent.
 */
using dralaria.primitives.poco.interfaces;
using System.Runtime.CompilerServices;
using AutoMapper;
using dralaria.driver.rubezh_08.module.services.api.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.transport.models;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_08.module.services.api;

internal partial class GrubberApi : IGrubberApi
{
    public async IAsyncEnumerable<ApiResult<ConfigOut>> GetGroups(IUnit? parent = null, [EnumeratorCancellation] CancellationToken token = default)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting groups", nameof(GrubberApi));

        // Cancellation reaches the source only through the GetGroupConfigs call, and await using
        // disposes the enumerator even if the consumer stops early.
        await using var enumerator = _rubezhApi.GetGroupConfigs(token).GetAsyncEnumerator(default);

        while (await enumerator.MoveNextAsync())
        {
            var response = enumerator.Current;
            if (!response.Success)
            {
                // A failed response does not end the stream; it is forwarded as a failed result
                // and enumeration moves on.
                yield return ApiResult<ConfigOut>.CreateFrom<RubezhGroup>(default, response);
                continue;
            }
            
            var x = response.Result;
            // A group config holds only its number and name pointer, under fixed keys, typed
            // "AX_RUBEZH_08_GROUP".
            var data = new Dictionary<string, object>
            {
                {"number" , x.Number},
                {"name_ptr" , x.NamePtr}
            };
            var config = new Config(string.Empty, "AX_RUBEZH_08_GROUP", data);
            var configOut = _mapper.Map<ConfigOut>(new ConfigIn(parent, config));
            yield return new ApiResult<ConfigOut>(true, configOut, "");
        }
    }

    public async IAsyncEnumerable<ApiResult<ConfigOut>> GetHardwareDevices(IUnit? parent = null, [EnumeratorCancellation] CancellationToken token = default)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting hardware devices", nameof(GrubberApi));

        await using var enumerator = _rubezhApi.GetSuConfigs(token).GetAsyncEnumerator(default);

        while (await enumerator.MoveNextAsync())
        {
            var response = enumerator.Current;
            if (!response.Success)
            {
                yield return ApiResult<ConfigOut>.CreateFrom<RubezhSu>(default, response);
                continue;
            }

            // Devices that tryConvertToConfig rejects are dropped with no result, so fewer items
            // can come out than the source yields.
            if (!tryConvertToConfig(response.Result, out var config)) continue;
            
            var configOut = _mapper.Map<ConfigOut>(new ConfigIn(parent, config));
            yield return new ApiResult<ConfigOut>(true, configOut, "");
        }
    }
}
