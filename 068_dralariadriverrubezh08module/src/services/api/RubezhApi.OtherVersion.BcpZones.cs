/*
 * Exposes BCP words and zones as async streams on RubezhApi by relaying, one by one, each result
 * that the _bcpApi and _zoneApi readers produce. Failed results are passed through as they are,
 * and the caller's token is handed to the inner reader.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using dralaria.driver.rubezh_08.module.services.api.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport.models;
using static dralaria.driver.rubezh_08.module.transport.Protocol;

namespace dralaria.driver.rubezh_08.module.services.api;

internal partial class RubezhApi
    : IRubezhApi,
      IRubezhBcpApi,
      IRubezhReadConfigApi,
      IRubezhChangeConfigApi,
      IRubezhPersonApi,
      IRubezhAccessLevelApi,
      IRubezhTimezoneApi,
      IRubezhControlApi,
      IRubezhTcoStateApi,
      IRubezhSuStateApi,
      IContextApi,
      IDisposable
{
    /// <summary>
    /// [EnumeratorCancellation] lets a token supplied through WithCancellation reach this
    /// parameter, so it is forwarded to the BCP reader.
    /// </summary>
    public async IAsyncEnumerable<ApiResult<RubezhWord>> GetBcp([EnumeratorCancellation] CancellationToken token = default)
    {
        // Items are yielded as they arrive rather than collected, so a consumer can stop early.
        await foreach (var result in _bcpApi.GetConfig(token: token))
        {
            yield return result;
        }
    }

    /// <summary>
    /// Mirrors GetBcp for zone configuration read through _zoneApi.
    /// </summary>
    public async IAsyncEnumerable<ApiResult<RubezhZone>> GetZones([EnumeratorCancellation] CancellationToken token = default)
    {
        await foreach (var result in _zoneApi.GetConfig(token: token))
        {
            yield return result;
        }
    }
}
