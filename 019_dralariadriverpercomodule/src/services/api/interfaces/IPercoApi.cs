/*
 * Entry point for one device protocol. Connect returns an async stream of untyped objects for the
 * given settings. Each Get method hands out a sub-API, each an IPartialApi, for events, config,
 * state, commands, verify, persons or grubbing.
 */
using dralaria.driver.perco.module.services.api.models;

namespace dralaria.driver.perco.module.services.api.interfaces;

public interface IPercoApi : IDisposable
{
    /// <summary>
    /// Version is one of V2, V2_5 or V3.
    /// </summary>
    PercoVersion Version { get; }

    IAsyncEnumerable<object> Connect(ConnectionSettings settings, CancellationToken token);

    ValueTask<IEventApi> GetEventApi(CancellationToken token);
    ValueTask<IConfigApi> GetConfigApi(CancellationToken token);
    ValueTask<IStateApi> GetStateApi(CancellationToken token);
    ValueTask<ICommandApi> GetCommandApi(CancellationToken token);
    ValueTask<IVerifyApi> GetVerifyApi(CancellationToken token);
    ValueTask<IPersonApi> GetPersonApi(CancellationToken token);
    ValueTask<IGrubberApi> GetGrubberApi(CancellationToken token);
}

/// <summary>
/// The entry point of one protocol version, whose sub-APIs its factory T builds.
/// </summary>
public interface IPercoApi<T> : IPercoApi;
