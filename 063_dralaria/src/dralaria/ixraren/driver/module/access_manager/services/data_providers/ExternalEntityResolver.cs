/*
 * Looks up people, departments, levels and timezones by the external id they carry for a given
 * device uid. Each public method builds a probe entity whose only lookup content is an
 * additional-params map holding the external id and the device uid. It then passes that probe,
 * with the provider for its type, to one generic search. The search first asks the provider for a
 * single record and, failing that, scans all candidates. A record is accepted only when its own
 * params pass the identity check, and the result is null when none does.
 */
using dralaria.ixraren.driver.module.services.data_importers;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;

namespace dralaria.ixraren.driver.module.access_manager.services.data_providers;

internal sealed class ExternalEntityResolver : IExternalEntityResolver
{
    /// <summary>
    /// Each provider serves one entity type, and each public method passes the one matching its
    /// probe to the generic search.
    /// </summary>
    private readonly IDataProvider<Person> personProvider;
    private readonly IDataProvider<Department> departmentProvider;
    private readonly IDataProvider<Level> levelProvider;
    private readonly IDataProvider<Timezone> timezoneProvider;

    public ExternalEntityResolver(
        IDataProvider<Person> personProvider,
        IDataProvider<Department> departmentProvider,
        IDataProvider<Level> levelProvider,
        IDataProvider<Timezone> timezoneProvider)
    {
        this.personProvider = personProvider;
        this.departmentProvider = departmentProvider;
        this.levelProvider = levelProvider;
        this.timezoneProvider = timezoneProvider;
    }

    public async ValueTask<Person> FindPersonByExternal(string deviceUid, string externalId, CancellationToken token)
    {
        // The probe's name, numbers, bio, properties, access data and department are left empty,
        // zero or null, so only the final params argument carries the external id and source keys.
        var probe = global::dralaria.boilerplate.data.model.FactoryExtension.CreatePerson(string.Empty, 0,
            global::dralaria.boilerplate.data.model.FactoryExtension.CreateBio(null, null, null),
            global::dralaria.boilerplate.data.model.FactoryExtension.CreateProperties(),
            global::dralaria.boilerplate.data.model.FactoryExtension.CreateAccessData(null, null, null),
            global::dralaria.boilerplate.data.model.FactoryExtension.CreateDepartment(string.Empty, string.Empty, null, null, null),
            createProbeParams(externalId, deviceUid), null);

        return await findByExternal(probe, deviceUid, externalId, personProvider, token);
    }

    public async ValueTask<Department> FindDepartmentByExternal(string deviceUid, string externalId, CancellationToken token)
    {
        var probe = global::dralaria.boilerplate.data.model.FactoryExtension.CreateDepartment(string.Empty, string.Empty, [], [], createProbeParams(externalId, deviceUid));
        return await findByExternal(probe, deviceUid, externalId, departmentProvider, token);
    }

    public async ValueTask<Level> FindLevelByExternal(string deviceUid, string externalId, CancellationToken token)
    {
        var probe = global::dralaria.boilerplate.data.model.FactoryExtension.CreateLevel(string.Empty, 0, string.Empty, [], createProbeParams(externalId, deviceUid));
        return await findByExternal(probe, deviceUid, externalId, levelProvider, token);
    }

    public async ValueTask<Timezone> FindTimezoneByExternal(string deviceUid, string externalId, CancellationToken token)
    {
        var probe = global::dralaria.boilerplate.data.model.FactoryExtension.CreateTimezone(string.Empty, 0, string.Empty, [], [], createProbeParams(externalId, deviceUid));
        return await findByExternal(probe, deviceUid, externalId, timezoneProvider, token);
    }

    /// <summary>
    /// The probe carries the same keys the match checks, external_id and dralaria_source, so both
    /// lookup paths filter on the pair.
    /// </summary>
    private static Dictionary<string, object> createProbeParams(string externalId, string deviceUid) =>
        new()
        {
            ["external_id"] = externalId,
            ["dralaria_source"] = deviceUid
        };

    private static async ValueTask<T> findByExternal<T>(T probe, string deviceUid, string externalId, IDataProvider<T> provider, CancellationToken token)
        where T : class
    {
        // A non-null result from Find is still checked against both the device uid and the
        // external id before it is returned.
        var exact = await provider.Find(probe, token);
        if (exact is not null && matchesIdentity(exact, deviceUid, externalId))
            return exact;

        // When Find gave nothing or a record that failed the check, the candidates from FindAll
        // for the same probe are tested in order, and the first one that passes is returned
        // without reading the rest.
        await foreach (var candidate in provider.FindAll(probe, token))
        {
            if (matchesIdentity(candidate, deviceUid, externalId))
                return candidate;
        }

        // Neither path produced a match, so the result is null and callers of the four public
        // methods must handle that.
        return null;
    }

    private static bool matchesIdentity<T>(T entity, string deviceUid, string externalId)
        where T : class
    {
        // Only the four model types supply params, so any other T yields null here, and that null
        // is passed to the helper as it is.
        global::System.Collections.Generic.IReadOnlyDictionary<string, object> Params = entity switch
        {
            Person person => person.AdditionalParams,
            Department department => department.AdditionalParams,
            Level level => level.AdditionalParams,
            Timezone timezone => timezone.AdditionalParams,
            _ => null
        };

        return ExternalEntityHelper.MatchesModelIdentity(Params, deviceUid, externalId);
    }
}
