/*
 * Builds the API objects for one connection. GetOrionApi turns ConnectionSettings into an
 * IContextOrionApi, and every other getter takes that object. So the Orion API must be obtained
 * first and then passed to each domain API built on the same connection. All getters return
 * ValueTask and accept cancellation.
 */
using dralaria.driver.bolid.module.api.models;
using dralaria.driver.bolid.module.interfaces;

namespace dralaria.driver.bolid.module.api.interfaces;
public interface IBolidApiFactory
{
    ValueTask<IContextOrionApi> GetOrionApi(ConnectionSettings connectionSettings, CancellationToken token);
    ValueTask<IKeyApi> GetKeyApi(IContextOrionApi orionApi, CancellationToken token);
    ValueTask<IEventApi> GetEventApi(IContextOrionApi orionApi, CancellationToken token);
    ValueTask<IGrubberApi> GetGrubberApi(IContextOrionApi orionApi, CancellationToken token);
    ValueTask<ICommandApi> GetCommandApi(IContextOrionApi orionApi, CancellationToken token);
    ValueTask<IPersonApi> GetPersonApi(IContextOrionApi orionApi, CancellationToken token);
    ValueTask<ITimeZoneApi> GetTimeZoneApi(IContextOrionApi orionApi, CancellationToken token);
    ValueTask<IAccessLevelApi> GetAccessLevelApi(IContextOrionApi orionApi, CancellationToken token);
    ValueTask<IConfigApi> GetConfigApi(IContextOrionApi orionApi, CancellationToken token);
}
