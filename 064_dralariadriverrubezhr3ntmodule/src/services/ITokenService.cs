/*
 * Asynchronously obtains an access token string through a caller-supplied HttpClient, with
 * cancellation support.
 */
using dralaria.driver.rubezh_r3_nt.module.api.transport;
using Microsoft.Extensions.Logging;
using System.Net.Http.Json;

namespace dralaria.driver.rubezh_r3_nt.module.services
{
    public interface ITokenService
    {
        Task<string> GetAccessTokenAsync(HttpClient client, CancellationToken token);
    }
}
