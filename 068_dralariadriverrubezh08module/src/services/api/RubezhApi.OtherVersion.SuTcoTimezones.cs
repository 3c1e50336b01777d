/*
 * Exposes SU configuration, TCO configuration and timezone reads on RubezhApi by passing results
 * through from three inner APIs. Each method re-yields items one by one without buffering or
 * changing them, so errors stay inside each ApiResult.
 */
namespace dralaria.driver.rubezh_08.module.services.api;

using dralaria.driver.rubezh_08.module.services.api.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport;
using dralaria.driver.rubezh_08.module.transport.models;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

internal partial class RubezhApi : IRubezhApi, IRubezhBcpApi, IRubezhReadConfigApi, IRubezhChangeConfigApi, IRubezhPersonApi, IRubezhAccessLevelApi, IRubezhTimezoneApi, IRubezhControlApi, IRubezhTcoStateApi, IRubezhSuStateApi, IContextApi, IDisposable
{
	/// <summary>
	/// EnumeratorCancellation combines this token with any token given through WithCancellation,
	/// and the inner GetConfig receives it.
	/// </summary>
	public async IAsyncEnumerable<ApiResult<RubezhSu>> GetSuConfig([EnumeratorCancellation] CancellationToken token)
	{
		await foreach (var result in this._suApi.GetConfig(token : token))
		{
			yield return result;
		}
	}

	/// <summary>
	/// Streams lazily: nothing is requested from the TCO API until the caller starts enumerating.
	/// </summary>
	public async IAsyncEnumerable<ApiResult<RubezhTco>> GetTcoConfig([EnumeratorCancellation] CancellationToken token)
	{
		await foreach (var result in this._tcoApi.GetConfig(token : token))
		{
			yield return result;
		}
	}

	/// <summary>
	/// Forwards every timezone entry, including failed ApiResult items, in the order GetAll
	/// produces them.
	/// </summary>
	public async IAsyncEnumerable<ApiResult<RubezhTimezone>> GetTimezones([EnumeratorCancellation] CancellationToken token)
	{
		await foreach (var result in this._timezoneApi.GetAll(token : token))
		{
			yield return result;
		}
	}
}
