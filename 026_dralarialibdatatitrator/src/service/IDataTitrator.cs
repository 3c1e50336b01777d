/*
 * Sends one titer or many to a host and port; implementations own a connection, so they are
 * disposable.
 */
using dralaria.lib.data_titrator.model;

namespace dralaria.lib.data_titrator.service;

public interface IDataTitrator : IDisposable
{
   ValueTask Send(string ip, int port, ITiter              titer,  CancellationToken token);
   ValueTask Send(string ip, int port, IEnumerable<ITiter> titers, CancellationToken token);
}
