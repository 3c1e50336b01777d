/*
 * Streams instructions, persons and script config by re-yielding, one at a time, each ApiResult
 * from the driver, user and script APIs. Nothing is fetched until the caller's first
 * MoveNextAsync.
 */
using System.Runtime.CompilerServices;

using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.services.api;

internal partial class RubezhApi
{
    public async IAsyncEnumerable<ApiResult<RubezhInstruction>> GetScriptInstructions(ushort scriptNumber,  [EnumeratorCancellation]  CancellationToken token = default)  {
        // The token reaches the inner call as an argument, including one given through
        // WithCancellation because of EnumeratorCancellation. Await using disposes the inner
        // enumerator when iteration stops early.
        await using var enumerator = _driverApi.ReportScriptInstructions(scriptNumber, token).GetAsyncEnumerator(default);
        while (await enumerator.MoveNextAsync())
        {
            yield return enumerator.Current;
        }
    }

    public async IAsyncEnumerable<ApiResult<RubezhPerson>> GetPersons([EnumeratorCancellation]CancellationToken token= default)
    {
        await using var enumerator = _userApi.GetAll(token).GetAsyncEnumerator(default);

        while (await enumerator.MoveNextAsync())
        {
            yield return enumerator.Current;
        }
    }

    public async IAsyncEnumerable<ApiResult<RubezhScript>> GetConfig([EnumeratorCancellation] CancellationToken token = default)
    {
        // Each ApiResult is passed on as received, so failures carried inside results reach the
        // caller as ordinary items.
        await using var enumerator = _scriptApi.GetConfig(token).GetAsyncEnumerator(default);

        while (await enumerator.MoveNextAsync())
        {
            yield return enumerator.Current;
        }
    }
}
