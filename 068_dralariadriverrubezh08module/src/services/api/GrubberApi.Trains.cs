/*
 * Streams train and analog train configurations from the rubezh API, yielding one result per item
 * as it arrives. Each successful item is paired with the parent unit in a ConfigIn and mapped to
 * ConfigOut. Each failed item is forwarded through CreateFrom with a default ConfigOut, so an
 * error does not end the stream.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.services.api.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport.models;
using dralaria.primitives.poco.interfaces;
using AutoMapper;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_08.module.services.api;

internal partial class GrubberApi : IGrubberApi
{

    /// <summary>
    /// Because of EnumeratorCancellation, a token supplied through WithCancellation reaches this
    /// method and is passed on to GetTrainConfigs.
    /// </summary>
    public async IAsyncEnumerable<ApiResult<ConfigOut>> GetTrainsAsync(IUnit parent, [EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting trains", nameof(GrubberApi));

        await foreach (var r in
                       _rubezhApi
                           .GetTrainConfigs(token))
            if (r.Success == false)
            {
                // Failures are yielded in place and the loop continues with the next item.
                yield return ApiResult<ConfigOut>.CreateFrom(default(ConfigOut), r);
                continue;
            }
            else
                yield return new ApiResult<ConfigOut>(true,
                    _mapper.Map<ConfigOut>(new ConfigIn(parent, r.Result!)), "");
    }

    /// <summary>
    /// Works the same way as GetTrainsAsync, but reads from GetTrainAnalogConfigs.
    /// </summary>
    public async IAsyncEnumerable<ApiResult<ConfigOut>> GetTrainAnalogsAsync(IUnit parent, [EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting analog trains", nameof(GrubberApi));

        await foreach (var r in _rubezhApi
                           .GetTrainAnalogConfigs(token))
            if (r.Success == false)
            {
                yield return ApiResult<ConfigOut>.CreateFrom(default(ConfigOut), r);
                continue;
            }
            else
                yield return new ApiResult<ConfigOut>(true,
                    _mapper.Map<ConfigOut>(new ConfigIn(parent, r.Result!)), "");
    }
}
