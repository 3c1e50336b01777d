/*
 * Reads device configuration. GetRootConfig returns a single Config. Every other method walks from
 * a parent IUnit and streams ConfigOut results as an async sequence, so the caller can handle each
 * item as it arrives and can stop early.
 */
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.rubezh_08.module.services.api.interfaces;

public interface IGrubberApi
{
    ValueTask<ApiResult<Config>> GetRootConfig(CancellationToken token);
    IAsyncEnumerable<ApiResult<ConfigOut>> GetAll(IUnit parent, CancellationToken token);
    IAsyncEnumerable<ApiResult<ConfigOut>> GetScripts(IUnit parent, CancellationToken token);
    /// <summary>
    /// Instructions are read per script, so the scriptNumber will normally come from a result
    /// returned by GetScripts.
    /// </summary>
    IAsyncEnumerable<ApiResult<ConfigOut>> GetInstructions(IUnit parent, ushort scriptNumber, CancellationToken token);
    IAsyncEnumerable<ApiResult<ConfigOut>> GetWords(IUnit parent, CancellationToken token);
    IAsyncEnumerable<ApiResult<ConfigOut>> GetGroups(IUnit parent, CancellationToken token);
    IAsyncEnumerable<ApiResult<ConfigOut>> GetZones(IUnit parent, CancellationToken token);
    IAsyncEnumerable<ApiResult<ConfigOut>> GetTcos(IUnit parent, CancellationToken token);
    IAsyncEnumerable<ApiResult<ConfigOut>> GetHardwares(IUnit parent, CancellationToken token);
    IAsyncEnumerable<ApiResult<ConfigOut>> GetTrains(IUnit parent, CancellationToken token);
    IAsyncEnumerable<ApiResult<ConfigOut>> GetTrainAnalogs(IUnit parent, CancellationToken token);
    /// <summary>
    /// Only the rights at the given indexes are read, not all of them.
    /// </summary>
    IAsyncEnumerable<ApiResult<ConfigOut>> GetRights(IUnit parent, IEnumerable<int> indexes, CancellationToken token);
}
