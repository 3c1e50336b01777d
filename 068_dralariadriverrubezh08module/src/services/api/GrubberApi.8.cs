using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading;
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.services.api.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.services.api.models.v0;
using dralaria.driver.rubezh_08.module.transport.interfaces;
using dralaria.driver.rubezh_08.module.transport.models;
using dralaria.primitives.poco.interfaces;
using AutoMapper;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_08.module.services.api;

[ExcludeFromCodeCoverage]
internal partial class GrubberApi(
    IStringLocalizer<Driver> localize,
    IDriverBase driverBase,
    IMapper mapper,
    IRubezhApi rubezhApi,
    IStoreDaoData dataStore,
    ILogger<GrubberApi> logger,
    IAlerts alerts) : IGrubberApi
{
    private readonly IStringLocalizer<Driver> Localize = localize;
    private readonly IDriverBase _driverBase = driverBase;
    private readonly IMapper _mapper = mapper;
    private readonly IRubezhApi _rubezhApi = rubezhApi;
    private readonly IStoreDaoData _dataStore = dataStore;
    private readonly IAlerts _alerts = alerts;
    private readonly ILogger<GrubberApi> _logger = logger;

    /// <summary>
    /// Streams regular train configs from the device. Each item is yielded as soon as it arrives,
    /// so a failure mid-stream does not stop later items. Cancelling the token ends the underlying
    /// device stream through EnumeratorCancellation.
    /// </summary>
    public async IAsyncEnumerable<ApiResult<ConfigOut>> GetTrainsAsync(IUnit parent, [EnumeratorCancellation] CancellationToken token)
    {
        // Logged once per enumeration, not per item; nothing is logged until the caller starts
        // iterating.
        _logger.LogDebug(Driver.LogId, "[{0}] Getting trains", nameof(GrubberApi));

        await foreach (var r in
                       _rubezhApi
                           .GetTrainConfigs(token))
            if (r.Success == false)
            {
                // Failures are passed on with their original status and message; the result value
                // is null because ConfigOut is taken as default.
                yield return ApiResult<ConfigOut>.CreateFrom(default(ConfigOut), r);
                continue;
            }
            else
                yield return new ApiResult<ConfigOut>(true,
                    _mapper.Map<ConfigOut>(new ConfigIn(parent, r.Result!)), "");
    }

    /// <summary>
    /// Same contract as GetTrainsAsync, but over the analog configs stream.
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
