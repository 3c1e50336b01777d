/*
 * Runs the territory and subject storage clients against StorageService over the loopback broker
 * from Bus; each test gets a fresh broker, a started storage host and a separate client host. The
 * tests create, list, rename and delete territories and groups, attach a card to a person and find
 * the person by its code, and check that unknown ids, a duplicate code and a blank title come back
 * as Error results without changing the store.
 */
using Brivimex.AccessControl;
using Brivimex.Bus.Mqtt;
using Brivimex.Segment.Service.Storage.Department.Dto;
using Brivimex.Segment.Service.Storage.Identifier.Dto;
using Brivimex.Segment.Service.Storage.StandIn;
using Brivimex.Segment.Service.Storage.Subject.Dto;
using Brivimex.Segment.Service.Storage.Territory.Dto;
using Brivimex.Service;
using Microsoft.Extensions.DependencyInjection;

namespace Brivimex.Segment.Service.Storage.Tests;

/// <summary>
/// The storage clients against the storage stand-in, over MQTTnet's broker on loopback.
/// </summary>
public class StorageTests : IAsyncLifetime
{
    private readonly global::Brivimex.Service.Tests.Bus _bus = new();
    private StorageService _storage = default!;
    private IServiceContext _client = default!;

    /// <summary>
    /// The broker starts first because Service connects to it, and the storage service is started
    /// before the client host exists, so it runs before any request is sent.
    /// </summary>
    public async Task InitializeAsync()
    {
        await _bus.InitializeAsync();
        _storage = new StorageService(await _bus.Service("storage"), new StorageServiceConfiguration());
        await _storage.Start();
        _client = await _bus.Service("client");
    }

    /// <summary>
    /// The storage service is disposed while its host is still connected; Bus.DisposeAsync then
    /// closes every host and stops the broker.
    /// </summary>
    public async Task DisposeAsync()
    {
        await _storage.DisposeAsync();
        await _bus.DisposeAsync();
    }

    /// <summary>
    /// Each call builds a new client aimed at the client's own node, which the storage host in this
    /// process shares; the two trailing arguments stay null.
    /// </summary>
    private Task<IStorageTerritoryServiceClient> Territories() =>
        new StorageTerritoryServiceClientFactory(_client.ServiceProvider, _client).Create(_client.ServiceSignature.Node, null, null);

    private Task<IStorageSubjectServiceClient> Subjects() =>
        new StorageSubjectServiceClientFactory(_client.ServiceProvider, _client).Create(_client.ServiceSignature.Node, null, null);

    [Fact]
    public async Task TerritoryAndZoneAreListedChangedAndDeleted()
    {
        var territories = await Territories();
        // Lobby is seeded straight into the storage service, while the zone is added over the bus.
        var lobby = _storage.TerritoryAdd("Lobby");
        var zone = (await territories.TerritoryGroupAdd(new TerritoryGroupAddDto { Title = "Zone A" })).ThrowIfNotOk().Data;
        await territories.TerritoryAddToGroup(lobby.Id, zone.Id).ThrowIfNotOk();

        Assert.Contains((await territories.List()).Data.Items, x => x.Id == lobby.Id && x.Title == "Lobby");
        Assert.Contains((await territories.TerritoryGroupsList()).Data.Items, x => x.Id == zone.Id && x.Title == "Zone A");
        Assert.Equal(["Lobby"], (await territories.GetByGroupId(zone.Id)).Data.Select(x => x.Title));

        await territories.Modify(new TerritoryModifyDto { Id = lobby.Id, Title = "Hall" }).ThrowIfNotOk();
        await territories.TerritoryGroupModify(new TerritoryGroupModifyDto { Id = zone.Id, Title = "Zone B" }).ThrowIfNotOk();
        var hall = (await territories.Get(lobby.Id)).Data;
        // The territory's parent group shows the group's new title, so a group rename is seen
        // through the territories in it.
        Assert.Equal(("Hall", "Zone B"), (hall.Title, hall.ParentGroups.Single().Title));

        // Deleting the group keeps the territory but strips the group from its ParentGroups, which
        // may come back null, hence EmptyIfNull.
        await territories.TerritoryGroupDelete(zone.Id).ThrowIfNotOk();
        Assert.Empty((await territories.TerritoryGroupsList()).Data.Items);
        Assert.Empty((await territories.Get(lobby.Id)).Data.ParentGroups.EmptyIfNull());
        // Delete answers with the removed territory, and a later Get returns no data rather than
        // failing.
        Assert.Equal(lobby.Id, (await territories.Delete(lobby.Id)).ThrowIfNotOk().Data.Id);
        Assert.Null((await territories.Get(lobby.Id)).Data);
    }

    [Fact]
    public async Task IdentifierIsAssignedToPerson()
    {
        var subjects = await Subjects();
        var person = (await subjects.Add(new SubjectAddDto { Title = "Ivan Petrov", Type = new("employee"), Department = new DepartmentDigestDto { Id = "d1", Title = "Security" } })).ThrowIfNotOk().Data;
        var code = new IdentifierCode("0A1B2C3D4E5F6071");

        // The identifier names the person by id alone; the answer carries the subject's title
        // filled in from the stored person.
        var identifier = (await subjects.IdentifierAdd(new IdentifierAddDto { Code = code, Type = IdentifierType.Card, Subject = new() { Id = person.Id } })).ThrowIfNotOk().Data;

        Assert.Equal((person.Id, "Ivan Petrov"), (identifier.Subject.Id, identifier.Subject.Title));
        Assert.Equal([code], (await subjects.IdentifiersGet([person.Id])).Data.Select(x => x.Code));
        var holder = (await subjects.GetByIdentifierCode(code)).Data;
        Assert.Equal((person.Id, identifier.Id), (holder.Id, holder.Identifiers.Single().Id));
    }

    [Fact]
    public async Task UnknownIdDuplicateCodeAndInvalidFieldAreAnsweredWithError()
    {
        var territories = await Territories();
        var subjects = await Subjects();
        // The person is added without ThrowIfNotOk; the card added next must succeed so that the
        // second attempt below is a true duplicate.
        var person = (await subjects.Add(new SubjectAddDto { Title = "Anna", Type = new("employee"), Department = new DepartmentDigestDto { Id = "d1" } })).Data;
        var card = new IdentifierAddDto { Code = new IdentifierCode("1122334455667788"), Type = IdentifierType.Card, Subject = new() { Id = person.Id } };
        await subjects.IdentifierAdd(card).ThrowIfNotOk();

        var unknown = await territories.Modify(new TerritoryModifyDto { Id = "absent", Title = "Hall" });
        var unknownGroup = await territories.TerritoryGroupDelete("absent");
        var duplicate = await subjects.IdentifierAdd(card);
        var untitled = await territories.TerritoryGroupAdd(new TerritoryGroupAddDto { Title = " " });

        // After the four refusals no group exists and the person still holds exactly one card, so
        // a refused request leaves the store unchanged.
        Assert.All(new MqttResult[] { unknown, unknownGroup, duplicate, untitled }, x => Assert.Equal(MqttResultState.Error, x.ResultState));
        Assert.Empty((await territories.TerritoryGroupsList()).Data.Items);
        Assert.Single((await subjects.IdentifiersGet([person.Id])).Data);
    }
}
