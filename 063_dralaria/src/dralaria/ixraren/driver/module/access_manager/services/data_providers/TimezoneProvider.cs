/*
 * Reads timezones from the access manager through TimeZoneClient and converts each descriptor to
 * the Timezone model with AutoMapper. Get and Find make a single request and log any exception,
 * returning null in its place. The enumerating methods page by offset, using the page size from
 * AmOptions. They build one request through IRequestFactory and replace its page token on each
 * pass. Each loop stops when shouldBreak sees an empty page or an offset past the reported total.
 * Descriptors that fail to map are dropped through tryMapTimezone.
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

/// <summary>
/// Timezones from the access manager, for the dynamic pipeline's TimezoneHandler and the driver
/// modules' uploads, read as LevelProvider reads levels.
/// </summary>
internal class TimezoneProvider : IDataProvider<Timezone>
{
    #region fields

    private readonly ILogger _logger;
    private readonly IMapper _mapper;
    private readonly IRequestFactory _requestFactory;
    private readonly TimeZoneClient _client;
    private readonly IOptions<AmOptions> _amOptions;

    #endregion

    public TimezoneProvider(ILogger<TimezoneProvider> logger, TimeZoneClient client, IMapper mapper, IRequestFactory factory,
        IOptions<AmOptions> amOptions)
    {
        _logger = logger;
        _client = client;
        _mapper = mapper;
        _requestFactory = factory;
        _amOptions = amOptions;
    }

    /// <summary>
    /// A null result does not tell "not found" apart from "failed". A client error, a cancelled
    /// token and a mapping failure all end up as null.
    /// </summary>
    public async ValueTask<Timezone?> Get(string id, CancellationToken token)
    {
        var request = new GetTimezoneRequest { Id = id };

        try
        {
            // If the response's Timezone is null, tryMapTimezone logs a warning and returns null.
            var response = await _client.GetTimezone(request, token);
            return tryMapTimezone(response.Timezone);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Failed to get timezone. Id: {id}", id);
            return default;
        }
    }

    public async IAsyncEnumerable<Timezone> GetAll([EnumeratorCancellation] CancellationToken token)
    {
        // The page size is read each time enumeration starts, and it sets both the request's page
        // size and the step between offsets.
        var pageSize = _amOptions.Value.ListRequestConfiguration.Timezone.PageSize;
        var request = _requestFactory.CreateTimeZoneRequest(0, pageSize);

        // There is no catch here, so an exception from ListTimezones reaches the consumer's await
        // foreach. The finally block still logs completion when the consumer stops early or an
        // exception ends the loop.
        try
        {
            // The loop has no condition and ends only through shouldBreak or an exception. With a
            // page size of 100 and a total Size of 250, offsets 0, 100 and 200 yield items. The
            // call at offset 300 is still made, and then the loop stops.
            for (var offset = 0;; offset += pageSize)
            {
                // The same request object is reused, so the filter set by the factory stays in
                // place and only the page window moves.
                request.Token = new Ixraren.Am.PageToken { PageSize = pageSize, PageOffset = offset };
                var response = await _client.ListTimezones(request, token);
                // The check comes after the call, so the request that reaches or passes the total
                // is sent and its items are discarded.
                if (shouldBreak(response, offset))
                    break;

                // Descriptors that fail to map are skipped here, so a page can yield fewer items
                // than it held.
                foreach (var tz in response.Timezones)
                    if (tryMapTimezone(tz) is { } timezone)
                        yield return timezone;
            }
        }
        finally
        {
            _logger.LogTrace("[{service}] {method} finished", nameof(TimezoneProvider), nameof(GetAll));
        }
    }

    public async ValueTask<Timezone?> Find(Timezone probe, CancellationToken token)
    {
        // The request asks for one item at offset 0, filtered by the probe.
        var request = _requestFactory.CreateTimeZoneRequest(0, 1, probe);

        try
        {
            var response = await _client.ListTimezones(request, token);
            // Only the first listed timezone is used. An empty list passes null to tryMapTimezone, which
            // returns null.
            var tz = response.Timezones.FirstOrDefault();
            return tryMapTimezone(tz);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Failed to find timezone.");
            return default;
        }
    }

    public async IAsyncEnumerable<Timezone> FindAll(Timezone probe, [EnumeratorCancellation] CancellationToken token)
    {
        var pageSize = _amOptions.Value.ListRequestConfiguration.Timezone.PageSize;
        // This is the same paging as GetAll, except that the factory also receives the probe, and
        // every page is filtered by it.
        var request = _requestFactory.CreateTimeZoneRequest(0, pageSize, probe);

        try
        {
            for (var offset = 0;; offset += pageSize)
            {
                request.Token = new Ixraren.Am.PageToken { PageSize = pageSize, PageOffset = offset };
                var response = await _client.ListTimezones(request, token);
                if (shouldBreak(response, offset))
                    break;

                foreach (var tz in response.Timezones)
                    if (tryMapTimezone(tz) is { } timezone)
                        yield return timezone;
            }
        }
        finally
        {
            _logger.LogTrace("[{service}] {method} finished", nameof(TimezoneProvider), nameof(FindAll));
        }
    }

    public async IAsyncEnumerable<Timezone> FindAll(Timezone[] probe, [EnumeratorCancellation] CancellationToken token)
    {
        // Results are concatenated in probe order, and each probe's matches are yielded before the
        // next probe is queried. A null array throws when enumeration begins.
        foreach (var p in probe)
        {
            await foreach (var fi in FindAll(p, token))
                yield return fi;
        }
    }

    /// <summary>
    /// One PagedResponse is yielded per fetched page, so the consumer sees page boundaries instead
    /// of a flat stream of items.
    /// </summary>
    public async IAsyncEnumerable<PagedResponse<Timezone>> GetAllPaged([EnumeratorCancellation] CancellationToken token)
    {
        var pageSize = _amOptions.Value.ListRequestConfiguration.Timezone.PageSize;
        var request = _requestFactory.CreateTimeZoneRequest(0, pageSize);

        try
        {
            for (var offset = 0;; offset += pageSize)
            {
                request.Token = new Ixraren.Am.PageToken { PageSize = pageSize, PageOffset = offset };
                var response = await _client.ListTimezones(request, token);
                if (shouldBreak(response, offset))
                    break;

                // Items holds only the descriptors that mapped, so its count can be lower than the
                // page size. Where removes the nulls before the null-forgiving operator asserts
                // it.
                yield return new PagedResponse<Timezone>
                {
                    PageToken = createPageToken(response.Token, offset),
                    Items = response.Timezones.Select(tryMapTimezone).Where(x => x != null).ToList()!
                };
            }
        }
        finally
        {
            _logger.LogTrace("[{service}] {method} finished", nameof(TimezoneProvider), nameof(GetAllPaged));
        }
    }

    public async IAsyncEnumerable<PagedResponse<Timezone>> FindAllPaged(Timezone probe,
        [EnumeratorCancellation] CancellationToken token)
    {
        var pageSize = _amOptions.Value.ListRequestConfiguration.Timezone.PageSize;
        var request = _requestFactory.CreateTimeZoneRequest(0, pageSize, probe);

        try
        {
            for (var offset = 0;; offset += pageSize)
            {
                request.Token = new Ixraren.Am.PageToken { PageSize = pageSize, PageOffset = offset };
                var response = await _client.ListTimezones(request, token);
                if (shouldBreak(response, offset))
                    break;

                yield return new PagedResponse<Timezone>
                {
                    PageToken = createPageToken(response.Token, offset),
                    Items = response.Timezones.Select(tryMapTimezone).Where(x => x != null).ToList()!
                };
            }
        }
        finally
        {
            _logger.LogTrace("[{service}] {method} finished", nameof(TimezoneProvider), nameof(FindAllPaged));
        }
    }

    public async IAsyncEnumerable<PagedResponse<Timezone>> FindAllPaged(Timezone[] probe,
        [EnumeratorCancellation] CancellationToken token)
    {
        // Each probe pages on its own, starting again at offset 0, and its pages come out before
        // the next probe is queried.
        foreach (var p in probe)
        {
            await foreach (var fi in FindAllPaged(p, token))
                yield return fi;
        }
    }

    /// <summary>
    /// Maps one service descriptor to the model. A null descriptor logs a warning and yields null.
    /// A mapping exception is logged with the descriptor's id and name and also yields null, so
    /// callers only ever see a Timezone or null.
    /// </summary>
    private Timezone? tryMapTimezone(TimezoneDescriptor? tz)
    {
        if (tz is null)
        {
            _logger.LogWarning("Timezone descriptor is null.");
            return default;
        }

        try
        {
            return _mapper.Map<Timezone>(tz);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Failed to map timezone. Id: {id}. Name: {name}.", tz.Id, tz.Name);
            return default;
        }
    }

    /// <summary>
    /// Paging stops on an empty page or once the offset reaches the total Size reported in the
    /// token. For example, with Size 250, an offset of 250 stops the paging.
    /// </summary>
    private static bool shouldBreak(ListTimezonesResponse response, int pageOffset) =>
        response.Timezones.Count == 0 || pageOffset >= response.Token.Size;

    /// <summary>
    /// Keeps the service's page size and total Size but takes the caller's offset.
    /// </summary>
    private static dralaria.boilerplate.data.model.PageToken createPageToken(Ixraren.Am.PageToken token, int pageOffset) =>
        new(token.PageSize, pageOffset, token.Size);
}
