/*
 * Serves persons for the current device. Get answers only for people the upload linked. GetAll
 * walks the server's people page by page, gathering each person's keys, the identifiers derived
 * from those keys, the level linked to the first key and the person's stored link, then maps all
 * of it into one Person. Find and FindAll filter the GetAll stream with Person.Probe, and the
 * paged variants wrap a stream as a single page. Every repository lookup is scoped to
 * orionApi.Context.DeviceId, so links of other devices are never matched.
 */
namespace dralaria.driver.bolid.module.services;

using System.Runtime.CompilerServices;
using api.interfaces;
using api.models;
using AutoMapper;
using boilerplate.data.model;
using boilerplate.data.service;
using interfaces;
using Microsoft.Extensions.Logging;
using utils;

/// <summary>
/// The server's people as the platform's persons, beside AccessLevelProvider and TimezoneProvider: a
/// person is known by the link the upload stored, and the list comes from the server with each
/// person's keys as identifiers and the linked level of the first key.
/// </summary>
internal class PersonProvider(
    IDataProvider<Level> levelProvider,
    IDataProvider<Person> innerPersonProvider,
    IBolidRepository repository,
    IMapper mapper,
    IBolidApiFactory apiFactory,
    IContextOrionApi orionApi,
    ILogger logger) : IDataProvider<Person>
{
    public async ValueTask<Person?> Get(string uid, CancellationToken token)
    {
        // The link is searched by its inner id, the platform-side uid; without one the uid counts
        // as unknown here and null is returned, even if the inner provider holds that person.
        var link = await repository.GetLink<BolidPersonLink>(orionApi.Context.DeviceId, x => x.BolidPersonLinks, x => x.InnerId == uid, token);
        return link.Success ? await innerPersonProvider.Get(uid, token) : null;
    }

    public async IAsyncEnumerable<Person> GetAll([EnumeratorCancellation] CancellationToken token)
    {
        var personApi = await apiFactory.GetPersonApi(orionApi, token);
        var keyApi = await apiFactory.GetKeyApi(orionApi, token);

        await foreach (var page in personApi.GetPeople(true, true, token))
        {
            // A failed page ends the whole enumeration; people already yielded from earlier pages
            // stay returned.
            if (!page.Success)
                yield break;

            foreach (var person in page.Result)
            {
                var keys = new List<TKeyData>();
                var identifiers = new List<IIdentifier>();
                // A failed key page adds nothing, so a person whose key query fails is still
                // returned, just with fewer keys.
                await foreach (var keysResult in keyApi.GetAllKeys(person.Id, token))
                    keys.AddRange(keysResult.Success ? keysResult.Result : []);
                foreach (var key in keys)
                    await foreach (var identifier in keyApi.KeyToIdentifiers(key, token))
                        identifiers.Add(identifier);

                var levels = new List<Level>();
                // Only the first key's level is looked up: its server-side level id is matched as
                // the link's outer id, and the link's inner id is then resolved through
                // levelProvider, so the list holds zero or one level.
                var levelLink = keys.Count == 0 ? null : (await repository.GetLink<BolidAccessLevelLink>(orionApi.Context.DeviceId, x => x.BolidAccessLevelLinks, x => x.OuterId == keys[0].AccessLevelId, token)).Result;
                if (levelLink != null && await levelProvider.Get(levelLink.InnerId, token) is { } level)
                    levels.Add(level);

                var personLink = await repository.GetLink<BolidPersonLink>(orionApi.Context.DeviceId, x => x.BolidPersonLinks, x => x.OuterId == person.Id, token);
                logger.LogTrace(consts.Driver.LogId, "Person {0} has {1} keys", person.Id, keys.Count);

                yield return mapper.Map<Person>(person, x =>
                {
                    // DataConverter reads these keys from the context items.
                    x.Items.Add("levels", levels);
                    x.Items.Add("key", keys.FirstOrDefault());
                    x.Items.Add("identifiers", identifiers);
                    // Without a stored link the guid is an empty string.
                    x.Items.Add("guid", personLink.Success ? personLink.Result.InnerId : string.Empty);
                });
            }
        }
    }

    public async ValueTask<Person?> Find(Person probe, CancellationToken token)
    {
        // Find and FindAll fetch the full list from the server on every call and compare in
        // memory; Find stops at the first match.
        await foreach (var person in GetAll(token))
            if (person.Probe(probe))
                return person;

        return null;
    }

    public async IAsyncEnumerable<Person> FindAll(Person probe, [EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var person in GetAll(token))
            if (person.Probe(probe))
                yield return person;
    }

    public async IAsyncEnumerable<Person> FindAll(Person[] probes, [EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var person in GetAll(token))
            if (probes.Any(x => person.Probe(x)))
                yield return person;
    }

    public IAsyncEnumerable<PagedResponse<Person>> GetAllPaged(CancellationToken token) => GetAll(token).OnePage();

    public IAsyncEnumerable<PagedResponse<Person>> FindAllPaged(Person? probe, CancellationToken token) => FindAll(probe!, token).OnePage();

    public IAsyncEnumerable<PagedResponse<Person>> FindAllPaged(Person?[] probes, CancellationToken token) => FindAll(probes!, token).OnePage();
}
