/*
 * Declares an internal factory with one asynchronous getter per API type, eleven in all, each
 * taking an OrionRoot and a cancellation token. Returning ValueTask lets an implementation hand
 * back an already available instance without allocating a Task, while still allowing asynchronous
 * creation. Because the interface is internal, only code in this assembly can implement or call
 * it.
 */
using dralaria.driver.sdk_orion.module.api;
using RunModule;

namespace dralaria.driver.sdk_orion.module.interfaces {
    internal interface IOrionApiFactory {
        ValueTask<AccessZoneApi> GetAccessZoneApi(OrionRoot root, CancellationToken token);
        ValueTask<ShleifApi> GetShleifApi(OrionRoot root, CancellationToken token);
        ValueTask<RelayApi> GetRelayApi(OrionRoot root, CancellationToken token);
        ValueTask<ReaderApi> GetReaderApi(OrionRoot root, CancellationToken token);
        ValueTask<PartitionApi> GetPartitionApi(OrionRoot root, CancellationToken token);
        ValueTask<PartitionGroupApi> GetPartitionGroupApi(OrionRoot root, CancellationToken token);
        ValueTask<PersonApi> GetPersonApi(OrionRoot root, CancellationToken token);
        ValueTask<AccessLevelApi> GetAccessLevelApi(OrionRoot root, CancellationToken token);
        ValueTask<TimezoneApi> GetTimezoneApi(OrionRoot root, CancellationToken token);
        ValueTask<AccessPointApi> GetAccessPointApi(OrionRoot root, CancellationToken token);
        ValueTask<AcsConfigurationApi> GetAcsConfigurationApi(OrionRoot root, CancellationToken token);
    }
}
