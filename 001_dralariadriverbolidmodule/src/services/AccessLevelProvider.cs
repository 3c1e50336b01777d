/*
 * Supplies access levels read live from the device's APIs through the IDataProvider<Level>
 * contract. GetAll is the source for every lookup except Get: it fetches entry points and time
 * zones once, then maps each access level the device reports into a Level. The mapping is given
 * the root unit and both lookup results. Find and FindAll filter that stream with Level.Probe, and
 * the paged methods wrap the filtered or full stream in a single page. Get instead checks a stored
 * link for the current device and then defers to the inner provider.
 */
namespace dralaria.driver.bolid.module.services;

using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using api.interfaces;
using api.models;
using AutoMapper;
using boilerplate.data.model;
using boilerplate.data.service;
using interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using utils;
using primitives.poco.interfaces;
using service;

internal class AccessLevelProvider : IDataProvider<Level>
{
    private readonly ILogger _logger;
    private readonly IDataProvider<Level> _innerLevelProvider;
    private readonly IMapper _mapper;

    private readonly IUnit _root;
    private readonly IBolidApiFactory _apiFactory;
    private readonly IContextOrionApi _orionApi;
    private readonly IBolidRepository _repository;

    public AccessLevelProvider(IDataProvider<Level> innerLevelProvider,
        IBolidRepository repository,
        IUnit root,
        IMapper mapper,
        IBolidApiFactory bolidApiFactory,
        IContextOrionApi orionApi,
        ILogger logger)
    {
        _innerLevelProvider = innerLevelProvider;
        _repository = repository;
        _root = root;
        _apiFactory = bolidApiFactory;
        _orionApi = orionApi;
        _mapper = mapper;
        _logger = logger;
    }

    /// <summary>
    /// Returns the first level whose Probe accepts the probe and stops enumerating there, so later
    /// access level batches are not requested.
    /// </summary>
    public async ValueTask<Level?> Find(Level probe, CancellationToken token)
    {
        await foreach (var accessLevel in GetAll(token))
        {
            if (accessLevel.Probe(probe)) return accessLevel;
        }

        return null;
    }

    public async IAsyncEnumerable<Level> FindAll(Level probe, [EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var accessLevel in GetAll(token))
        {
            if (accessLevel.Probe(probe)) yield return accessLevel;
        }
    }

    public async IAsyncEnumerable<Level> FindAll(Level[] probes, [EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var accessLevel in GetAll(token))
        {
            // A level is yielded if any probe matches it; an empty probes array yields nothing.
            if (probes.Any(x => accessLevel.Probe(x))) yield return accessLevel;
        }
    }

    public async ValueTask<Level?> Get(string uid, CancellationToken token)
    {
        // Get returns a level only when a BolidAccessLevelLink whose InnerId equals uid exists for
        // the current device; otherwise it returns null without calling the inner provider.
        var link = await _repository.GetLink<BolidAccessLevelLink>(_orionApi.Context.DeviceId, x => x.BolidAccessLevelLinks, x => x.InnerId == uid, token);
        return link.Success ? await _innerLevelProvider.Get(uid, token) : null;
    }

    public async IAsyncEnumerable<Level> GetAll([EnumeratorCancellation] CancellationToken token)
    {
        var accessLevelApi = await _apiFactory.GetAccessLevelApi(_orionApi, token);
        var grubberApi = await _apiFactory.GetGrubberApi(_orionApi, token);
        var timezoneApi = await _apiFactory.GetTimeZoneApi(_orionApi, token);

        var entryPointsApiResult = await grubberApi.GetEntryPoints(token);
        var timezonesApiResult = await timezoneApi.GetTimeZones(token);

        // Mapping needs both lookups, so if either call fails the sequence ends empty.
        if (!timezonesApiResult.Success || !entryPointsApiResult.Success) yield break;

        await foreach (var apiResult in accessLevelApi.GetAccessLevels(token))
        {
            // A failed batch ends the enumeration, and levels already yielded from earlier batches
            // remain with the caller.
            if (!apiResult.Success) yield break;
            foreach (var accessLevel in apiResult.Result)
            {
                // Every level in every batch is mapped with the same entry point and time zone
                // results fetched once above.
                yield return _mapper.Map<Level>(accessLevel, x =>
                {
                    x.Items.Add("root", _root);
                    x.Items.Add("entrypoints", entryPointsApiResult.Result);
                    x.Items.Add("timezones", timezonesApiResult.Result);
                });
            }
        }
    }

    public async IAsyncEnumerable<PagedResponse<Level>> GetAllPaged([EnumeratorCancellation] CancellationToken token)
    {
        var results = new List<Level>();
        await foreach (var accessLevel in GetAll(token))
        {
            results.Add(accessLevel);
        }

        // Buffers all levels into one page; seven levels give PageToken(7, 0, 7).
        yield return new PagedResponse<Level>(new PageToken(results.Count, 0, results.Count), results);
    }

    public IAsyncEnumerable<PagedResponse<Level>> FindAllPaged(Level? probe, CancellationToken token) => FindAll(probe!, token).OnePage();

    public IAsyncEnumerable<PagedResponse<Level>> FindAllPaged(Level?[] probes, CancellationToken token) => FindAll(probes!, token).OnePage();
}
