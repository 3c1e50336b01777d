/*
 * Disposable store that saves and reads back a DateTimeOffset event time keyed by a Rubezh URL
 * string, with both calls asynchronous and cancellable.
 */
using dralaria.driver.rubezh_r3_nt.module.api.models;
using dralaria.driver.rubezh_r3_nt.module;
using Microsoft.Extensions.Configuration;
using System.Data.Common;

namespace dralaria.driver.rubezh_r3_nt.service
{
    public interface IR3NtRepository : IDisposable
    {
        ValueTask UpdateRybezhEventTime(string url, DateTimeOffset occuredAfter, CancellationToken token);
        ValueTask<DateTimeOffset> GetRybezhEventTime(string url, CancellationToken token);
    }
}
