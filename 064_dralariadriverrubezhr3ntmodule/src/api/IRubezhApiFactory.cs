/*
 * Creates, asynchronously and cancellably, a Rubezh NT API from connection settings, and
 * separately builds a Rubezh HTTP client from the same settings type.
 */
using dralaria.driver.rubezh_r3_nt.module.api.transport;
using dralaria.driver.rubezh_r3_nt.module.models;

namespace dralaria.driver.rubezh_r3_nt.module.api
{
    public interface IRubezhApiFactory
    {
        Task<IRubezhNTApi> CreateApi(ConnectionSettings connectionSettings, CancellationToken token);

        IRubezhHttpClient CreateHttpClient(ConnectionSettings settings);
    }
}
