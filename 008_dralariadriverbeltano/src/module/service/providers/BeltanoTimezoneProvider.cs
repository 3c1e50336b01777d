using System.Runtime.CompilerServices;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.beltano.module.api;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.beltano.module.service.providers;

/// <summary>
/// The server's week schedules as timezones.
/// </summary>
public class BeltanoTimezoneProvider : IDataProvider<Timezone>
{
    private readonly IBeltanoApi _api;

    public BeltanoTimezoneProvider(IBeltanoApi api, ILogger logger)
    {
        _api = api;
    }

    public IAsyncEnumerable<Timezone?> GetAll(CancellationToken token) => _api.GetAllTimezones(token);

    /// <summary>
    /// Reads the whole list from the API and returns it as a single page. For example, 25 timezones
    /// give PageToken(25, 0, 25) and a list of 25 items.
    /// </summary>
    public async IAsyncEnumerable<PagedResponse<Timezone?>> GetAllPaged([EnumeratorCancellation] CancellationToken token)
    {
        var timezones = await GetAll(token).ToListAsync(token);
        yield return new PagedResponse<Timezone?>(new PageToken(timezones.Count, 0, timezones.Count), timezones);
    }

    /// <summary>
    /// Returns the first timezone whose Probe accepts the given probe. Items from the API are
    /// assumed to be non-null.
    /// </summary>
    public ValueTask<Timezone?> Find(Timezone probe, CancellationToken token) => GetAll(token).FirstOrDefaultAsync(t => t!.Probe(probe), token);

    /// <summary>
    /// Filters the full list in memory. The probe is forced non-null, so a null probe is handed to
    /// Probe as is.
    /// </summary>
    public IAsyncEnumerable<Timezone?> FindAll(Timezone? probe, CancellationToken token) => GetAll(token).Where(t => t!.Probe(probe!));

    /// <summary>
    /// Keeps a timezone when any probe matches it. An empty probe array therefore yields nothing.
    /// </summary>
    public IAsyncEnumerable<Timezone?> FindAll(Timezone?[] probe, CancellationToken token) => GetAll(token).Where(t => probe.Any(p => t!.Probe(p!)));

    public ValueTask<Timezone?> Get(string uid, CancellationToken token) => throw new NotImplementedException();

    public IAsyncEnumerable<PagedResponse<Timezone?>> FindAllPaged(Timezone? probe, CancellationToken token) => throw new NotImplementedException();

    public IAsyncEnumerable<PagedResponse<Timezone?>> FindAllPaged(Timezone?[] probe, CancellationToken token) => throw new NotImplementedException();
}
