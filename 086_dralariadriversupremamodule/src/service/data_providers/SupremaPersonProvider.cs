/*
 * Exposes people held by a remote user API as Person records through a generic data-provider
 * interface. Find and both FindAll overloads read the full stream from GetAll, which flattens
 * GetAllPaged. GetAllPaged makes one search call that lists all user rows, then fetches each row's
 * full record by ID in chunks of 50 and converts it with the shared custom-field mapper. Filtering
 * is done in memory with Person.Probe, so each search call re-reads the whole user set. Get
 * fetches one user directly. Failures in Get and in the initial search are logged and end the
 * result quietly instead of throwing.
 */
using System.Net.Http.Json;
using System.Runtime.CompilerServices;
using System.Text.Json;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.suprema.module.api;
using dralaria.driver.suprema.module.api.client;
using dralaria.driver.suprema.module.api.models;
using dralaria.driver.suprema.module.api.models.users;
using dralaria.driver.suprema.module.custom_fields;
using dralaria.driver.suprema.module.extensions;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.suprema.module.service.data_providers;

internal class SupremaPersonProvider(ISupremaApi supremaApi, CustomFieldMapper customFieldMapper, ILogger logger) : IDataProvider<Person>
{
    private readonly ISupremaApi _supremaApi = supremaApi;
    private readonly CustomFieldMapper _customFieldMapper = customFieldMapper;
    private readonly ILogger _logger = logger;

    public async ValueTask<Person?> Find(Person probe, CancellationToken token)
    {
        // Stops at the first match, so later chunks are never fetched; returns null when nothing
        // matches or the listing is empty.
        await foreach (var person in GetAll(token))
        {
            if (person.Probe(probe))
                return person;
        }

        return null;
    }

    public async IAsyncEnumerable<Person> FindAll(Person probe, [EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var person in GetAll(token))
        {
            if (person.Probe(probe))
                yield return person;
        }
    }

    public async IAsyncEnumerable<Person> FindAll(Person[] probes, [EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var person in GetAll(token))
        {
            // A person is yielded once even if several probes match it; an empty probes array
            // yields nothing.
            if (probes.Any(x => person.Probe(x)))
                yield return person;
        }
    }

    public async ValueTask<Person?> Get(string uid, CancellationToken token)
    {
        _logger.LogDebug(SupremaConstants.LOG_ID, "BioSTAR: PersonProvider.Get started, uid={Uid}", uid);
        // A blank or whitespace uid returns null before any request is made.
        if (string.IsNullOrWhiteSpace(uid)) return null;
        try
        {
            _logger.LogDebug(SupremaConstants.LOG_ID, "BioSTAR: PersonProvider calling GetUser uid={Uid}", uid);
            var user = await _supremaApi.GetUser(uid, token);
            _logger.LogDebug(SupremaConstants.LOG_ID, "BioSTAR: PersonProvider.GetUser completed uid={Uid}", uid);
            // A user with no group passes an empty group ID to the conversion. Any exception from
            // the call, including cancellation, is logged and turned into null.
            return user is not null ? user.ToPerson(user.User_group_id?.Id ?? "", _customFieldMapper) : null;
        }
        catch (Exception ex)
        {
            _logger.LogWarning(SupremaConstants.LOG_ID, ex, "BioSTAR: Get user {UserId} failed", uid);
            return null;
        }
    }

    public async IAsyncEnumerable<Person> GetAll([EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var page in GetAllPaged(token))
        {
            foreach (var person in page.Items)
            {
                yield return person;
            }
        }
    }

    /// <summary>
    /// Iterates search results in chunks of 50 user IDs,
    /// yielding one <see cref="PagedResponse{Person}"/> per chunk and fetching full user
    /// records for each chunk.
    /// </summary>
    public async IAsyncEnumerable<PagedResponse<Person>> GetAllPaged([EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogDebug(SupremaConstants.LOG_ID, "BioSTAR: PersonProvider.GetAllPaged started");
        UserSearchPage page;
        try
        {
            _logger.LogDebug(SupremaConstants.LOG_ID, "BioSTAR: PersonProvider calling SearchAllUsers");
            // Asks for every row in one call by passing int.MaxValue as the page size, so chunking
            // happens locally over page.Rows.
            page = await _supremaApi.SearchAllUsers(pageSize: int.MaxValue, offset: 0, token);
            _logger.LogDebug(SupremaConstants.LOG_ID, "BioSTAR: PersonProvider.SearchAllUsers completed, total={Total}, rows={Rows}", page.Total, page.Rows.Count);
        }
        catch (Exception e) when (isCorruptedJsonError(e))
        {
            /* bypass problem on dataset bug, return empty generator, otherwise will stuck at this point*/
            _logger.LogWarning(SupremaConstants.LOG_ID, e, "BioSTAR: return wrong json");
            // yield break ends the stream with zero pages, so callers see an empty listing instead
            // of an error.
            yield break;
        }
        catch (Exception e)
        {
            _logger.LogWarning(SupremaConstants.LOG_ID, e, "BioSTAR: Get user identifiers failed");
            yield break;
        }

        // An empty search result ends here without yielding any page, not even an empty one.
        if (page.Rows.Count == 0)
            yield break;

        // retry is shared by all rows for the whole run. After 51 failed attempts in total, spread
        // over any users, the stream ends.
        int retry = 0;
        int offset = 0;
        int batchSize = 50;

        while (offset < page.Total)
        {
            // Example: with Total 120, the chunks start at offsets 0, 50 and 100, and the last one
            // holds 20 rows.
            var batch = page.Rows.Skip(offset).Take(batchSize).ToList();
            _logger.LogDebug(SupremaConstants.LOG_ID, "BioSTAR: PersonProvider fetching users page offset={Offset}, count={Count}", offset, batch.Count);

            var fetched = new List<BioStarUser>(batch.Count);
            foreach (var row in batch)
            {
                BioStarUser? user = null;
                // Retries the same row every 5 seconds until the call succeeds; a null user is
                // skipped without a retry.
                while (true)
                {
                    try
                    {
                        _logger.LogDebug(SupremaConstants.LOG_ID, "BioSTAR: PersonProvider calling GetUser uid={UserId}", row.User_id);
                        user = await _supremaApi.GetUser(row.User_id, token);
                        _logger.LogDebug(SupremaConstants.LOG_ID, "BioSTAR: PersonProvider.GetUser completed uid={UserId}", row.User_id);
                        if (user is not null)
                            fetched.Add(user);
                        break;
                    }
                    catch (Exception e)
                    {
                        _logger.LogWarning(SupremaConstants.LOG_ID, e, "BioSTAR: Get user failed try: {Retry}", retry);
                        retry++;
                        // The delay observes the token, so a cancellation during a wait ends
                        // enumeration with an exception instead of yield break.
                        await Task.Delay(TimeSpan.FromSeconds(5), token);
                        if (retry > 50)
                            yield break;
                    }
                }
            }

            // A page can hold fewer than 50 people when some users came back null.
            yield return new PagedResponse<Person>
            {
                Items = [.. fetched.Select(u => u.ToPerson(u.User_group_id?.Id ?? "", _customFieldMapper))],
            };

            // Advances by the chunk's actual size, so the final short chunk ends the loop.
            offset += batch.Count;
        }
    }

    public IAsyncEnumerable<PagedResponse<Person>> FindAllPaged(Person probe, CancellationToken token)
    {
        throw new NotSupportedException();
    }

    public IAsyncEnumerable<PagedResponse<Person>> FindAllPaged(Person[] probe, CancellationToken token)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// Detects a corrupted JSON response from the server, surfacing as JsonException
    /// either directly or wrapped in ApiException.
    /// </summary>
    private static bool isCorruptedJsonError(Exception ex)
        => ex is JsonException
        || (ex is ApiException && ex.InnerException is JsonException);
}
