/*
 * A disposable async store that saves and reads a Rubezh event id per URL string.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.rubezh_r3.service;
public interface IGlobalRepository : IDisposable {
    ValueTask UpdateRybezhEventId(string url, int id, CancellationToken token);
    ValueTask<int> GetRybezhEventId(string url, CancellationToken token);
}
