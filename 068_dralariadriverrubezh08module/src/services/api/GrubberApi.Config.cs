/*
 * Streams a root node's configuration as one sequence of results, drawn in turn from the words,
 * groups, hardware, zones, scripts and rights readers, each finishing before the next starts.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.extensions;
using dralaria.driver.rubezh_08.module.services.api.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_08.module.services.api;

internal partial class GrubberApi : IGrubberApi
{
	/// <summary>
	/// Falls back to default(Config) when conversion fails, so callers cannot tell a failed
	/// conversion from a real default.
	/// </summary>
	private Config ToConfigOrDefault(RubezhTco tco) => tryConvertToConfig(in tco, out var config) ? config : default(Config);

	public async IAsyncEnumerable<ApiResult<ConfigOut>> GetConfig(IUnit parent, [EnumeratorCancellation] CancellationToken token = default)
	{
		_logger.LogDebug(Driver.LogId, "[{0}] Getting configuration", "GrubberApi");

		// Because this is an async iterator, the exception surfaces on the first MoveNextAsync,
		// not when GetConfig is called.
		if (parent is not RootNode<IRubezhApi> root)
			throw new CoreException("Parent is not a root node", CoreError.InvalidArgument, null);

		await foreach (var word in GetWords(parent, token))
			yield return word;

		await foreach (var item in GetGroups(parent, token))
			yield return item;

		await foreach (var item in GetHardwares(parent, token))
			yield return item;

		await foreach (var item in GetZones(parent, token))
			yield return item;

		await foreach (var item in GetScripts(parent, token))
			yield return item;

		var rightsCount = root.GetRightCount();
		// Rights are numbered from 1: a count of 3 gives 1, 2, 3, and a count of zero gives an
		// empty range.
		var rightIndices = Enumerable.Range(1, rightsCount);

		await foreach (var item in GetRights(parent, rightIndices, token))
			yield return item;
	}
}
