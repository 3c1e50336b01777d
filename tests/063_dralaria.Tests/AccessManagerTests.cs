/*
 * These tests drive the driver host against the in-process access-manager server. The licence test
 * builds its own host and runs AmFinder against the refusing License service. It then checks that
 * no node was chosen and no passage job was scheduled. The worker tests share one fixture host and
 * set the node themselves. They cover passage sending, dynamic updates, property-scheme
 * publication and paged providers. The import test gives the recording processor records and
 * checks what the server stores after two imports. All three classes share the "AccessManager"
 * collection, so they run one after another.
 */
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.models;
using dralaria.boilerplate.data.service;
using dralaria.ixraren.driver.module.adapters.nbl;
using dralaria.ixraren.driver.module.repository;
using Grpc.Net.Client;
using Ixraren.Am;
using Microsoft.Extensions.DependencyInjection;
using Quartz;
using Xunit;

namespace dralaria.Tests;

// One collection: the tests set the process's endpoint variable and must not overlap.
[CollectionDefinition("AccessManager")]
public class AccessManagerCollection;

/// <summary>
/// Not a class fixture: the host is built and disposed inside the test, so its refusing licence and
/// the endpoint change stay within this test.
/// </summary>
[Collection("AccessManager")]
public class AccessManagerLicenceTests
{
    [Fact]
    public async Task AmFinder_WithRefusingLicense_LeavesNoNodeSetAndStartsNoJob()
    {
        var host = new AccessManagerHost();
        await host.InitializeAsync();
        try
        {
            // The node lookup reaches the stand-in through the client made now; AmFinder itself
            // runs as the program does, with no endpoint given.
            host.Driver.Services.GetRequiredService<AmNodeServer>();
            Environment.SetEnvironmentVariable("IXRAREN_AM_SERVER_ENDPOINT", null);
            var scheduler = await host.Scheduler();
            await scheduler.TriggerJob(new JobKey("AmFinder"));
            var license = host.Ixraren.Services.GetRequiredService<RefusingLicense>();
            // Waits up to 40 seconds until the licence service has been asked and no job is
            // running. The condition must be a Func<bool>, so the job list is read synchronously
            // through Result.
            await AccessManagerHost.Until(() => license.Asked > 0 && scheduler.GetCurrentlyExecutingJobs().Result.Count == 0, 40);

            // An empty node means the refusal left the context's node unset.
            Assert.Equal("", host.Context.GetAccountManagerNode());
            // No PassageWorker trigger means the access-manager jobs were never started.
            Assert.False(await scheduler.CheckExists(new TriggerKey("PassageWorker-trigger")));
        }
        finally
        {
            // In finally so the hosts stop and the variable is cleared even when an assertion
            // fails.
            await host.DisposeAsync();
        }
    }
}

[Collection("AccessManager")]
public class AccessManagerWorkerTests : IClassFixture<AccessManagerHost>
{
    private readonly AccessManagerHost _host;

    /// <summary>
    /// xUnit builds this class once per test while the fixture host is shared, so the node is set
    /// only when it is still empty.
    /// </summary>
    public AccessManagerWorkerTests(AccessManagerHost host)
    {
        _host = host;
        // Behind the licence check: the node is set on the context by the test itself.
        if (host.Context.GetAccountManagerNode() == "")
            host.Context.SetAccountManagerNode("node-1");
        host.Context.GetService<dralaria.primitives.service.interfaces.IDeviceController>();
    }

    /// <summary>
    /// A new plaintext channel to the fixture's endpoint; callers dispose it.
    /// </summary>
    private GrpcChannel channel() => GrpcChannel.ForAddress("http://" + _host.Endpoint);

    [Fact]
    public async Task PassageWorker_SendsStoredPassageToAccessManager()
    {
        var repository = _host.Driver.Services.GetRequiredService<IPassageRepository>();
        // Passage time is UTC in the round-trip "O" format.
        Passage passage(string person) => new()
        {
            PersonId = person, RegionPassInId = "in", RegionPassOutId = "out", AccessPointId = "door-1",
            PassageTime = DateTime.UtcNow.ToString("O")
        };
        await repository.Push(default, passage("person-p"));
        await (await _host.Scheduler()).TriggerJob(new JobKey("PassageWorker"));

        await AccessManagerHost.Until(() => _host.Store.Passages.Any(x => x.PersonId == "person-p" && x.AccessPointId == "door-1"));
        // Taken from the repository once sent, so a later pull sends the next passage alone.
        await repository.Push(default, passage("person-q"));
        await AccessManagerHost.Until(() => _host.Store.Passages.Any(x => x.PersonId == "person-q"));
        // With pulls every 0.2 s, many pulls ran between the two pushes; a single record for
        // person-p shows it was sent once.
        Assert.Single(_host.Store.Passages, x => x.PersonId == "person-p");
    }

    [Fact]
    public async Task DynamicUpdates_LevelPersonAndTimezoneReachTheModuleImporter()
    {
        using var channel = this.channel();
        var level = new AccessLevelDescriptor { Id = "level-d", Name = "Hall" };
        // The level is created first because the person created next links to it.
        await new LevelsManagement.LevelsManagementClient(channel).CreateLevelsAsync(new CreateLevelRequest { AccessLevel = level });
        // The person comes with its level link in one transaction: the link goes with the person.
        await new PeopleManagement.PeopleManagementClient(channel).CreatePeopleAsync(new CreatePeopleRequest { Person = new PersonDescriptor { Id = "person-d", Name = "Ann", AccessLevels = { level } } });
        await new TimezonesManagement.TimezonesManagementClient(channel).CreateTimezoneAsync(new CreateTimezoneRequest { Timezone = new TimezoneDescriptor { Id = "timezone-d", Name = "Day" } });

        await (await _host.Scheduler()).TriggerJob(new JobKey("DynamicUpdateWorker"));

        // At least three updates: one each for the level, the person and the timezone. The index
        // checks below rely on them arriving in creation order.
        await AccessManagerHost.Until(() => _host.Processor.Updates.Count >= 3);
        var updates = _host.Processor.Updates.ToArray();
        // Created in the access manager: no old state, the new one read back from it.
        Assert.All(updates, x => Assert.Null(x.Old));
        Assert.Equal("Hall", Assert.IsType<Level>(updates[0].New).Name);
        var person = Assert.IsType<Person>(updates[1].New);
        Assert.Equal("person-d", person.Uid);
        // The person's update carries its single level link, by uid.
        Assert.Equal("level-d", Assert.Single(person.AccessData.Levels).Uid);
        Assert.Equal("timezone-d", Assert.IsType<Timezone>(updates[2].New).Uid);
    }

    [Fact]
    public async Task PropertySchemeWorker_PublishesPersonScheme()
    {
        await (await _host.Scheduler()).TriggerJob(new JobKey("PropertySchemeEnhancementWorker"));

        // Polls until the server holds a non-empty scheme under "person".
        await AccessManagerHost.Until(() => _host.Store.PropertySchemes.TryGetValue("person", out var scheme) && scheme.Count > 0);
    }

    [Fact]
    public async Task Providers_PageThroughAccessManager()
    {
        // Three of each type; with page size 2, each provider should return pages of 2 and 1.
        for (var i = 0; i < 3; i++)
        {
            _host.Store.People["page-person-" + i] = new PersonDescriptor { Id = "page-person-" + i };
            _host.Store.Levels["page-level-" + i] = new AccessLevelDescriptor { Id = "page-level-" + i };
            _host.Store.Departments["page-department-" + i] = new DepartmentDescriptor { Id = "page-department-" + i };
            _host.Store.Timezones["page-timezone-" + i] = new TimezoneDescriptor { Id = "page-timezone-" + i };
        }
        // Providers come from a scope made here, which is disposed when the test ends.
        using var scope = _host.Driver.Services.CreateScope();

        async Task<List<int>> pages<T>() where T : class
        {
            var sizes = new List<int>();
            await foreach (var page in scope.ServiceProvider.GetRequiredService<IDataProvider<T>>().GetAllPaged(default))
                sizes.Add(page.Items.Count);
            return sizes;
        }

        // Sums are compared with the store's counts, not with 3, because the shared fixture may
        // already hold records from other tests, such as person-d.
        Assert.Equal(_host.Store.People.Count, (await pages<Person>()).Sum());
        // Every page holds 1 or 2 items, bounded by the PageSize of 2 in the host's settings.
        Assert.All(await pages<Person>(), x => Assert.InRange(x, 1, 2));
        Assert.Equal(_host.Store.Levels.Count, (await pages<Level>()).Sum());
        Assert.Equal(_host.Store.Departments.Count, (await pages<Department>()).Sum());
        Assert.Equal(_host.Store.Timezones.Count, (await pages<Timezone>()).Sum());
    }
}

/// <summary>
/// This class gets its own fixture host, separate from the worker tests' host, so the store starts
/// without their records.
/// </summary>
[Collection("AccessManager")]
public class DataImportTests : IClassFixture<AccessManagerHost>
{
    private readonly AccessManagerHost _host;

    public DataImportTests(AccessManagerHost host)
    {
        _host = host;
        host.Context.GetService<dralaria.primitives.service.interfaces.IDeviceController>();
    }

    /// <summary>
    /// Builds the extra parameters that carry an external id and, when given, the parent's external
    /// id.
    /// </summary>
    private static Dictionary<string, object> external(string id, string? parent = null)
        => parent is null ? new() { ["external_id"] = id } : new() { ["external_id"] = id, ["parent_external_id"] = parent };

    /// <summary>
    /// A person with an empty uid, the given name, department and levels, and external id id.
    /// </summary>
    private static Person person(string id, string name, Department department, params Level[] levels)
        => FactoryExtension.CreatePerson("", 0, FactoryExtension.CreateBio(name), new Properties(), new AccessData(levels, []), department, external(id));

    [Fact]
    public async Task ImportData_WritesTheDevicesRecordsAndUpdatesThemOnTheNextImport()
    {
        // The access point's uid starts with "device-1", the uid the fixture's device controller
        // reports.
        var door = FactoryExtension.CreateAccessPoint("device-1/DOOR.0", "Door", Timezone.Always);
        var level = FactoryExtension.CreateLevel("", 0, "Hall", [door], external("l1"));
        // Office names d1 as its parent, and Company below is created with external id d1 and
        // Office as its child.
        var office = FactoryExtension.CreateDepartment("", "Office", [], [], external("d2", "d1"));
        _host.Processor.Data[typeof(Level)] = [level];
        _host.Processor.Data[typeof(Department)] = [FactoryExtension.CreateDepartment("", "Company", [office], [], external("d1"))];
        // Bob gets an empty department, so his stored DepartmentId is expected to be empty.
        _host.Processor.Data[typeof(Person)] = [person("p1", "Ann", office, level), person("p2", "Bob", new Department())];
        var processes = _host.Driver.Services.GetRequiredService<dralaria.ixraren.driver.module.services.ProcessManager>();
        // Keeps only device-1's people and orders them by external id, so p1 (Ann) comes first and
        // p2 (Bob) second.
        PersonDescriptor[] people() => _host.Store.People.Values.Where(x => x.Source == "device-1").OrderBy(x => x.ExternalId).ToArray();

        // No timezones: the processor offers no provider for them, and the rest is imported.
        await processes.StartUploadProcess("device-1", "ImportData");
        await AccessManagerHost.Until(() => people().Length == 2);
        var hall = Assert.Single(_host.Store.Levels.Values);
        Assert.Equal(("Hall", "l1", "device-1"), (hall.Name, hall.ExternalId, hall.Source));
        Assert.Equal("device-1/DOOR.0", Assert.Single(hall.AccessPoints).UnitUid);
        var company = _host.Store.Departments.Values.Single(x => x.Name == "Company");
        var officeRecord = _host.Store.Departments.Values.Single(x => x.Name == "Office");
        // The parent link was resolved to the stored Company's id.
        Assert.Equal(company.Id, officeRecord.DepartmentId);
        Assert.Equal((officeRecord.Id, hall.Id), (people()[0].DepartmentId, Assert.Single(people()[0].AccessLevels).Id));
        Assert.Equal(("Bob", ""), (people()[1].Name, people()[1].DepartmentId));

        // The same records again, one renamed: the access manager's are updated, none is added.
        _host.Processor.Data[typeof(Person)] = [person("p1", "Ann", office, level), person("p2", "Robert", new Department())];
        // The device's timezone that the access manager holds is updated, its extended param keeping its value.
        _host.Store.Timezones["import-tz"] = new TimezoneDescriptor { Id = "import-tz", Name = "Night", ExternalId = "t1", Source = "device-1" };
        // The external id t1 and source device-1 match the stored timezone, so the import updates
        // that record instead of adding one.
        _host.Processor.Data[typeof(Timezone)] = [FactoryExtension.CreateTimezone("", 0, "Night", additionalParams: new Dictionary<string, object> { ["external_id"] = "t1", ["shift"] = "late" })];
        await processes.StartUploadProcess("device-1", "ImportData");
        // Waits for the rename to reach the store, then checks that nothing was duplicated.
        await AccessManagerHost.Until(() => people()[1].Name == "Robert");
        Assert.Equal(2, people().Length);
        Assert.Equal("device-1/DOOR.0", Assert.Single(Assert.Single(_host.Store.Levels.Values).AccessPoints).UnitUid);
        // Still two departments: the second import added no copies.
        Assert.Equal(2, _host.Store.Departments.Count);
        Assert.Equal("late", Assert.Single(_host.Store.Timezones["import-tz"].ExtendedParams).ValueString);
    }
}
