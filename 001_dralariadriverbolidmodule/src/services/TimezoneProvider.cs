/*
 * Serves timezones for a Bolid device by fetching them from the device's timezone API, obtained
 * through a factory, and mapping them with AutoMapper into Timezone models. GetAll is the single
 * source for the searches: Find, FindAll and GetAllPaged each stream it again, and the searches
 * filter it with Timezone.Probe. Get works differently: it checks for a stored link for the
 * current device context and, if one exists, delegates to another injected timezone provider.
 */
using System.Runtime.CompilerServices;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using AutoMapper;
using dralaria.driver.bolid.module.api.interfaces;
using dralaria.driver.bolid.module.api.models;
using dralaria.driver.bolid.module.interfaces;
using dralaria.driver.bolid.module.service;
using Microsoft.Extensions.Logging;
using dralaria.driver.bolid.module.utils;

namespace dralaria.driver.bolid.module.services;

// ReSharper disable once InconsistentNaming
internal class TimezoneProvider : IDataProvider<Timezone>
{
    private readonly ILogger _logger;
    private readonly IMapper _mapper;
    private readonly IBolidApiFactory _apiFactory;
    private readonly IContextOrionApi _orionApi;
    private readonly IBolidRepository _repository;
    /// <summary>
    /// A separate timezone provider; Get delegates to it only after a stored link confirms the uid.
    /// </summary>
    private readonly IDataProvider<Timezone> _timezoneProvider;

    /// <inheritdoc />
    public TimezoneProvider(IBolidRepository repository,
        IMapper mapper,
        IBolidApiFactory apiFactory,
        IContextOrionApi orionApi,
        IDataProvider<Timezone> timezoneProvider,
        ILogger logger)
    {
        _repository = repository;
        _apiFactory = apiFactory;
        _orionApi = orionApi;
        _mapper = mapper;
        _timezoneProvider = timezoneProvider;
        _logger = logger;
    }

    public async ValueTask<Timezone?> Find(Timezone probe, CancellationToken token)
    {
        // Linear scan over a fresh fetch, returning the first match, or null when nothing matches
        // or the fetch failed.
        await foreach (var timezone in GetAll(token))
            if (timezone.Probe(probe))
                return timezone;

        return null;
    }

    public async IAsyncEnumerable<Timezone> FindAll(Timezone probe, [EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var timezone in GetAll(token))
            if (timezone.Probe(probe))
                yield return timezone;
    }

    public async IAsyncEnumerable<Timezone> FindAll(Timezone[] probes, [EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var timezone in GetAll(token))
            if (probes.Any(x => timezone.Probe(x)))
                yield return timezone;
    }

    public async ValueTask<Timezone?> Get(string uid, CancellationToken token)
    {
        // Looks for a link whose InnerId equals uid under the current device id. Without one, this
        // returns null even if the delegate provider knows the uid.
        var link = await _repository.GetLink<BolidTimeZoneLink>(_orionApi.Context.DeviceId, x => x.BolidTimeZoneLinks, x => x.InnerId == uid, token);
        if (link.Success)
            return await _timezoneProvider.Get(uid, token);

        return null;
    }

    public async IAsyncEnumerable<Timezone> GetAll([EnumeratorCancellation] CancellationToken token)
    {
        var api = await _apiFactory.GetTimeZoneApi(_orionApi, token);
        var result = await api.GetTimeZones(token);
        // A failed API call ends the sequence empty instead of throwing, so callers see the same
        // result as a device with no timezones.
        if (!result.Success)
            yield break;

        foreach (var timezone in _mapper.Map<IEnumerable<Timezone>>(result.Result))
            yield return timezone;
    }

    public async IAsyncEnumerable<PagedResponse<Timezone>> GetAllPaged([EnumeratorCancellation] CancellationToken token)
    {
        var list = new List<Timezone>();
        await foreach (var timezone in GetAll(token))
        {
            list.Add(timezone);
        }

        // Everything goes into one page, so an empty fetch still yields a single page with an
        // empty list.
        yield return new PagedResponse<Timezone>(new PageToken(list.Count, 0, list.Count), list);
    }

    public IAsyncEnumerable<PagedResponse<Timezone>> FindAllPaged(Timezone? probe, CancellationToken token) => FindAll(probe!, token).OnePage();

    public IAsyncEnumerable<PagedResponse<Timezone>> FindAllPaged(Timezone?[] probes, CancellationToken token) => FindAll(probes!, token).OnePage();
}
