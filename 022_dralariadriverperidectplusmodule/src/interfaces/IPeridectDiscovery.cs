/*
 * Asynchronously resolves a PhysicalAddress from an IP address string. The result is nullable, so
 * callers must handle getting no address.
 */
using System;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.peridect_plus.module.interfaces;

public interface IPeridectDiscovery : IDisposable
{
    Task<PhysicalAddress?> Discovery(string ipAddress, CancellationToken token);
}
