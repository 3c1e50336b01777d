using AutoMapper;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.ixraren.driver.module.access_manager.services.data_providers;
using dralaria.ixraren.driver.module.services.data_importers.extensions;
using dralaria.lib.am.client.module.access_manager;

namespace dralaria.ixraren.driver.module.services.data_importers;

/// <summary>
/// Writes what a device's data providers hold into the access manager: a record that matches one of
/// the access manager's by external id and source device is updated, any other is created. The
/// timezones, levels and departments written are kept by the device's external id (or uid), so the
/// levels' access points, the departments' parents and the people's departments and levels link to
/// the access manager's records; one instance serves one import. Each import returns how many records
/// it wrote.
/// </summary>
internal class DataImporter :
    IDataImporter<IDataProvider<Timezone>, int>,
    IDataImporter<IDataProvider<Level>, int>,
    IDataImporter<IDataProvider<Department>, int>,
    IDataImporter<IDataProvider<Person>, int>
{
    private readonly IMapper _mapper;
    private readonly IExternalEntityResolver _resolver;
    private readonly TimeZoneClient _timezoneClient;
    private readonly LevelClient _levelClient;
    private readonly DepartmentClient _departmentClient;
    private readonly PersonClient _personClient;
    private readonly IEnumerable<IDataListener<Person>> _personListeners;
    private readonly Dictionary<string, Timezone> _timezones = [];
    private readonly Dictionary<string, Level> _levels = [];
    private readonly Dictionary<string, Department> _departments = [];

    public DataImporter(IMapper mapper, IExternalEntityResolver resolver, TimeZoneClient timezoneClient, LevelClient levelClient,
        DepartmentClient departmentClient, PersonClient personClient, IEnumerable<IDataListener<Person>> personListeners)
    {
        _mapper = mapper;
        _resolver = resolver;
        _timezoneClient = timezoneClient;
        _levelClient = levelClient;
        _departmentClient = departmentClient;
        _personClient = personClient;
        _personListeners = personListeners;
    }

    async Task<int> IDataImporter<IDataProvider<Timezone>, int>.Import(string asmName, string deviceUid, IDataProvider<Timezone> data, CancellationToken token)
    {
        var count = 0;
        await foreach (var timezone in data.GetAll(token))
        {
            if (timezone is null) continue;
            var existing = await find(timezone.AdditionalParams, deviceUid, _resolver.FindTimezoneByExternal, token);
            if (existing is null)
            {
                await _timezoneClient.CreateTimezone(timezone.GetCreateRequest(_mapper, deviceUid), token);
                // The answer holds no timezone: the one created is read back by its external id.
                existing = await find(timezone.AdditionalParams, deviceUid, _resolver.FindTimezoneByExternal, token);
            }
            else
                await _timezoneClient.UpdateTimezones(timezone.GetUpdateRequest(existing, _mapper, deviceUid), token);
            keep(_timezones, timezone.Uid, timezone.AdditionalParams, existing);
            count++;
        }
        return count;
    }

    async Task<int> IDataImporter<IDataProvider<Level>, int>.Import(string asmName, string deviceUid, IDataProvider<Level> data, CancellationToken token)
    {
        var count = 0;
        await foreach (var level in data.GetAll(token))
        {
            if (level is null) continue;
            // The access points keep their units; a timezone imported above becomes the access manager's.
            var accessPoints = level.AccessPoints
                .Select(ap => ap with { Timezone = _timezones.GetValueOrDefault(keyOf(ap.Timezone.Uid, ap.Timezone.AdditionalParams)) ?? ap.Timezone })
                .ToList();
            var existing = await find(level.AdditionalParams, deviceUid, _resolver.FindLevelByExternal, token);
            if (existing is null)
                existing = _mapper.Map<Level>((await _levelClient.CreateLevels(level.GetCreateRequest(_mapper, accessPoints, deviceUid), token)).AccessLevel);
            else
                await _levelClient.UpdateLevels(level.GetUpdateRequest(existing, _mapper, accessPoints, deviceUid), token);
            keep(_levels, level.Uid, level.AdditionalParams, existing);
            count++;
        }
        return count;
    }

    async Task<int> IDataImporter<IDataProvider<Department>, int>.Import(string asmName, string deviceUid, IDataProvider<Department> data, CancellationToken token)
    {
        // A parent comes before its children, so its id is known when they are written.
        static IEnumerable<Department> withChildren(Department department) => department.Departments.SelectMany(withChildren).Prepend(department);

        var count = 0;
        await foreach (var root in data.GetAll(token))
        {
            if (root is null) continue;
            foreach (var department in withChildren(root))
            {
                var parentId = ExternalEntityHelper.TryGetParentExternalId(department.AdditionalParams, out var parent)
                    ? _departments.GetValueOrDefault(parent)?.Uid ?? string.Empty
                    : string.Empty;
                // The children and people are written on their own.
                var import = new DepartmentsImportData(department with { Departments = [], People = [] }, parentId);
                var existing = await find(department.AdditionalParams, deviceUid, _resolver.FindDepartmentByExternal, token);
                if (existing is null)
                    existing = _mapper.Map<Department>((await _departmentClient.CreateDepartments(import.GetCreateRequest(_mapper, deviceUid), token)).Department);
                else
                    await _departmentClient.UpdateDepartments(import.GetUpdateRequest(existing, _mapper, deviceUid), token);
                keep(_departments, department.Uid, department.AdditionalParams, existing);
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// The people written are handed to the module's listeners of imported people.
    /// </summary>
    async Task<int> IDataImporter<IDataProvider<Person>, int>.Import(string asmName, string deviceUid, IDataProvider<Person> data, CancellationToken token)
    {
        var people = new List<Person>();
        await foreach (var person in data.GetAll(token))
        {
            if (person is null) continue;
            var departmentId = _departments.GetValueOrDefault(keyOf(person.Department.Uid, person.Department.AdditionalParams))?.Uid ?? string.Empty;
            // Only the person's levels imported above are linked.
            var levels = person.AccessData.Levels.Select(l => _levels.GetValueOrDefault(keyOf(l.Uid, l.AdditionalParams))).OfType<Level>().ToList();
            var import = new PersonImportData(person, departmentId);
            var existing = await find(person.AdditionalParams, deviceUid, _resolver.FindPersonByExternal, token);
            if (existing is null)
                existing = _mapper.Map<Person>((await _personClient.CreatePeople(import.GetCreateRequest(_mapper, levels, deviceUid), token)).Person);
            else
                await _personClient.UpdatePeople(import.GetUpdateRequest(existing, _mapper, levels, deviceUid), token);
            people.Add(existing);
        }

        foreach (var listener in _personListeners.Where(x => x.AsmName == asmName))
        {
            people.ForEach(listener.OnNext);
            listener.OnCompleted();
        }
        return people.Count;
    }

    /// <summary>
    /// The access manager's record of this device with the record's external id; null when it has none.
    /// </summary>
    private static async ValueTask<T?> find<T>(IReadOnlyDictionary<string, object> additionalParams, string deviceUid,
        Func<string, string, CancellationToken, ValueTask<T?>> findByExternal, CancellationToken token) where T : class
        => ExternalEntityHelper.TryGetExternalId(additionalParams, out var externalId) ? await findByExternal(deviceUid, externalId, token) : null;

    private static string keyOf(string uid, IReadOnlyDictionary<string, object> additionalParams)
        => ExternalEntityHelper.TryGetExternalId(additionalParams, out var externalId) ? externalId : uid ?? string.Empty;

    private static void keep<T>(Dictionary<string, T> imported, string uid, IReadOnlyDictionary<string, object> additionalParams, T? record) where T : class
    {
        if (keyOf(uid, additionalParams) is { Length: > 0 } key && record is not null)
            imported[key] = record;
    }
}
