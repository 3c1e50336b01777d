/*
 * Yields available IP addresses as an asynchronous stream, taking a cancellation token.
 */
using System.Net;

namespace dralaria.lib.driver.service;

public interface IAddressDiscovery
{
     IAsyncEnumerable<IPAddress> GetAvailableAddresses(CancellationToken token);
}
