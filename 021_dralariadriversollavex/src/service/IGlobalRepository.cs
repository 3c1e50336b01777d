/*
 * Async store for per-device Sollavex state text, read and written by id, and disposable.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.sollavex.service;

public interface IGlobalRepository : IDisposable
{
    ValueTask UpdateSollavexStates(string id, string states, CancellationToken token);
    ValueTask<string> GetSollavexStates(string id, CancellationToken token);
}
