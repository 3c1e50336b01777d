/*
 * Reads access levels from a remote service through LevelClient and maps each returned descriptor
 * to the data model's Level with AutoMapper. Get and Find catch any exception, log it and return
 * null. The streaming methods page through ListLevels by offset, rebuilding the request's page
 * token each round until shouldBreak says to stop. Every descriptor passes through tryMapLevel,
 * which logs and drops null or unmappable entries, so the streams yield only mapped levels. The
 * page size comes from AmOptions and is read at the start of each enumeration.
 */
using System.Runtime.CompilerServices;
using Ixraren.Am;
using AutoMapper;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.lib.am.client.module.access_manager;
using dralaria.lib.am.client.module.access_manager.options;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.ixraren.driver.module.access_manager.services.data_providers;

internal class LevelProvider : IDataProvider<Level>
{
    #region fields

    private readonly ILogger _logger;
    private readonly IMapper _mapper;
    private readonly IRequestFactory _requestFactory;
    private readonly LevelClient _client;
    private readonly IOptions<AmOptions> _amOptions;

    #endregion

    public LevelProvider(ILogger<LevelProvider> logger, LevelClient client, IMapper mapper, IRequestFactory factory,
        IOptions<AmOptions> amOptions)
    {
        _logger = logger;
        _client = client;
        _mapper = mapper;
        _requestFactory = factory;
        _amOptions = amOptions;
    }

    public async ValueTask<Level?> Get(string id, CancellationToken token)
    {
        var request = new GetLevelRequest { Id = id };

        try
        {
            // A failure in the call or in reading the response is caught below, so callers see
            // null both for a missing level and for a failed request.
            var response = await _client.GetLevel(request, token);
            return tryMapLevel(response.AccessLevel);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Failed to get level. Id: {id}", id);
            return default;
        }
    }

    public async IAsyncEnumerable<Level> GetAll([EnumeratorCancellation] CancellationToken token)
    {
        var pageSize = _amOptions.Value.ListRequestConfiguration.Level.PageSize;
        var request = _requestFactory.CreateLevelRequest(0, pageSize);

        try
        {
            for (var offset = 0;; offset += pageSize)
            {
                // The same request object is reused, so only its token changes between pages; the
                // offset of 0 given to the factory is overwritten here on every round.
                request.Token = new Ixraren.Am.PageToken { PageSize = pageSize, PageOffset = offset };
                var response = await _client.ListLevels(request, token);
                // The stop check runs after the call, so the final round still sends one request
                // for the offset past the end before breaking.
                if (shouldBreak(response, offset))
                    break;

                // A descriptor that fails to map is skipped here; the stream continues with the
                // rest of the page.
                foreach (var lvl in response.Levels)
                    if (tryMapLevel(lvl) is { } level)
                        yield return level;
            }
        }
        finally
        {
            // This finally runs when the loop breaks, when the caller stops enumerating early, or
            // when ListLevels throws; unlike Get, such exceptions reach the caller.
            _logger.LogTrace("[{service}] {method} finished", nameof(LevelProvider), nameof(GetAll));
        }
    }

    public async ValueTask<Level?> Find(Level probe, CancellationToken token)
    {
        // Asks for a single item at offset 0 filtered by the probe, so only the first match is
        // returned; an empty list gives null through tryMapLevel.
        var request = _requestFactory.CreateLevelRequest(0, 1, probe);

        try
        {
            var response = await _client.ListLevels(request, token);
            var lvl = response.Levels.FirstOrDefault();
            return tryMapLevel(lvl);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Failed to find level.");
            return default;
        }
    }

    public async IAsyncEnumerable<Level> FindAll(Level probe, [EnumeratorCancellation] CancellationToken token)
    {
        var pageSize = _amOptions.Value.ListRequestConfiguration.Level.PageSize;
        var request = _requestFactory.CreateLevelRequest(0, pageSize, probe);

        try
        {
            for (var offset = 0;; offset += pageSize)
            {
                request.Token = new Ixraren.Am.PageToken { PageSize = pageSize, PageOffset = offset };
                var response = await _client.ListLevels(request, token);
                if (shouldBreak(response, offset))
                    break;

                foreach (var lvl in response.Levels)
                    if (tryMapLevel(lvl) is { } level)
                        yield return level;
            }
        }
        finally
        {
            _logger.LogTrace("[{service}] {method} finished", nameof(LevelProvider), nameof(FindAll));
        }
    }

    public async IAsyncEnumerable<Level> FindAll(Level[] probe, [EnumeratorCancellation] CancellationToken token)
    {
        // Probes are searched one after another, and a level matching several probes is yielded
        // once per match; an empty array yields nothing.
        foreach (var p in probe)
        {
            await foreach (var fi in FindAll(p, token))
                yield return fi;
        }
    }

    public async IAsyncEnumerable<PagedResponse<Level>> GetAllPaged([EnumeratorCancellation] CancellationToken token)
    {
        var pageSize = _amOptions.Value.ListRequestConfiguration.Level.PageSize;
        var request = _requestFactory.CreateLevelRequest(0, pageSize);

        try
        {
            for (var offset = 0;; offset += pageSize)
            {
                request.Token = new Ixraren.Am.PageToken { PageSize = pageSize, PageOffset = offset };
                var response = await _client.ListLevels(request, token);
                if (shouldBreak(response, offset))
                    break;

                // Each yield is one server page; Items can be shorter than the page size when some
                // descriptors fail to map.
                yield return new PagedResponse<Level>
                {
                    PageToken = createPageToken(response.Token, offset),
                    Items = response.Levels.Select(tryMapLevel).Where(x => x != null).ToList()!
                };
            }
        }
        finally
        {
            _logger.LogTrace("[{service}] {method} finished", nameof(LevelProvider), nameof(GetAllPaged));
        }
    }

    public async IAsyncEnumerable<PagedResponse<Level>> FindAllPaged(Level probe,
        [EnumeratorCancellation] CancellationToken token)
    {
        var pageSize = _amOptions.Value.ListRequestConfiguration.Level.PageSize;
        var request = _requestFactory.CreateLevelRequest(0, pageSize, probe);

        try
        {
            for (var offset = 0;; offset += pageSize)
            {
                request.Token = new Ixraren.Am.PageToken { PageSize = pageSize, PageOffset = offset };
                var response = await _client.ListLevels(request, token);
                if (shouldBreak(response, offset))
                    break;

                yield return new PagedResponse<Level>
                {
                    PageToken = createPageToken(response.Token, offset),
                    Items = response.Levels.Select(tryMapLevel).Where(x => x != null).ToList()!
                };
            }
        }
        finally
        {
            _logger.LogTrace("[{service}] {method} finished", nameof(LevelProvider), nameof(FindAllPaged));
        }
    }

    public async IAsyncEnumerable<PagedResponse<Level>> FindAllPaged(Level[] probe,
        [EnumeratorCancellation] CancellationToken token)
    {
        foreach (var p in probe)
        {
            await foreach (var fi in FindAllPaged(p, token))
                yield return fi;
        }
    }

    /// <summary>
    /// Shared by every read path: a null descriptor logs a warning, a mapping exception logs an
    /// error with the descriptor's id and name, and both return null instead of throwing.
    /// </summary>
    private Level? tryMapLevel(AccessLevelDescriptor? lvl)
    {
        if (lvl is null)
        {
            _logger.LogWarning("Level descriptor is null.");
            return default;
        }

        try
        {
            return _mapper.Map<Level>(lvl);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Failed to map level. Id: {id}. Name: {name}.", lvl.Id, lvl.Name);
            return default;
        }
    }

    /// <summary>
    /// Stops on an empty page or once the offset reaches the total reported in the response token.
    /// Example: page size 50 and total 120 fetch offsets 0, 50 and 100, then the request at 150
    /// breaks because 150 &gt;= 120.
    /// </summary>
    private static bool shouldBreak(ListLevelsResponse response, int pageOffset) =>
        response.Levels.Count == 0 || pageOffset >= response.Token.Size;

    /// <summary>
    /// Takes page size and total from the server's token but the offset from the loop, so the
    /// offset always matches the request that produced the page.
    /// </summary>
    private static dralaria.boilerplate.data.model.PageToken createPageToken(Ixraren.Am.PageToken token, int pageOffset) =>
        new(token.PageSize, pageOffset, token.Size);
}
