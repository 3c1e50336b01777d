/*
 * Builds the APIs. GetRubezhApi opens the low-level IRubezhApi from connection settings. Each
 * higher-level API is then built on top of that instance, mostly together with a RootNode, and may
 * come back as null.
 */
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.lib.driver.abstraction;

namespace dralaria.driver.rubezh_08.module.services.api.interfaces;

public interface IRubezhApiFactory
{
    /// <summary>
    /// T must be a struct and parameterizes the connection settings.
    /// </summary>
    ValueTask<IRubezhApi> GetRubezhApi<T>(ConnectionSettings<T> connectionSettings, CancellationToken token) where T :struct;
    ValueTask<IGrubberApi?> GetGrubberApi(RootNode<IRubezhApi> root, IRubezhApi rubezhApi, CancellationToken token);
    ValueTask<IConfigApi?> GetConfigApi(RootNode<IRubezhApi> root, IRubezhApi rubezhApi, CancellationToken token);
    ValueTask<IEventApi?> GetEventApi(RootNode<IRubezhApi> root, IRubezhApi rubezhApi, CancellationToken token);
    /// <summary>
    /// Unlike the other builders, this one needs no RootNode.
    /// </summary>
    ValueTask<ICommandApi?> GetCommandApi(IRubezhApi rubezhApi, CancellationToken token);
    ValueTask<IPersonApi?> GetPersonApi(RootNode<IRubezhApi> root, IRubezhApi rubezhApi, CancellationToken token);
    ValueTask<ITimezoneApi?> GetTimezoneApi(RootNode<IRubezhApi> root, IRubezhApi rubezhApi, CancellationToken token);
    ValueTask<IAccessLevelApi?> GetAccessLevelApi(RootNode<IRubezhApi> root, IRubezhApi rubezhApi, CancellationToken token);
}
