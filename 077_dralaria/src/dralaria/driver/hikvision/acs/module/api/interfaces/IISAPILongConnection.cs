/*
 * Adds a typed send to ILongConnection. Because TIn is contravariant, a connection for a base type
 * can stand in for derived types.
 */
using dralaria.driver.hikvision.acs.module.api.models;

namespace dralaria.driver.hikvision.acs.module.api.interfaces;

internal interface IISAPILongConnection<in TIn> : ILongConnection
{
    IAsyncEnumerable<SdkCallback> SendAndWaitCallback(TIn data, CancellationToken token);
}
