/*
 * Runs the data vault client against a vault whose store is a dictionary in this class, keyed by
 * each entry's id written as compact JSON. Start adds list, get, query, set and delete handlers to
 * one local endpoint and initializes it. It then returns a client built on a caller service's
 * node. One test walks the client through each command and checks the modification event; the
 * other checks the timeout against a node that no endpoint serves.
 */
using Brivimex.Bus.Mqtt;
using Brivimex.Service.DataVault.Commands;
using Brivimex.Service.DataVault.Events;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Service.DataVault.Client.Tests;

using Bus = Brivimex.Service.Tests.Bus;

/// <summary>
/// The data vault client over MQTTnet's broker on loopback, against a data vault held on the SDK's
/// local endpoint: entries keyed by their JSON id, changes answered and announced.
/// </summary>
public class DataVaultClientTests : IAsyncLifetime
{
    private readonly Bus _bus = new();
    /// <summary>
    /// Entries keyed by Key of their id; set overwrites an entry and delete removes it.
    /// </summary>
    private readonly Dictionary<string, DataVaultEntry> _entries = new();

    public Task InitializeAsync() => _bus.InitializeAsync();

    public Task DisposeAsync() => _bus.DisposeAsync();

    /// <summary>
    /// Compact JSON text of the id, so a string id keeps its quotes: door/1 becomes "door/1", and
    /// the string "1" and the number 1 are different keys.
    /// </summary>
    private static string Key(JToken id) => id.ToString(Formatting.None);

    private async Task<IDataVaultClient> Start()
    {
        var service = await _bus.Service("vault");
        var vault = new LocalEndpoint(service, DataVaultAPI.Signature.WithNode(service.ServiceSignature.Node), "data_vault");
        // Registered without an arguments type and selected by the EntriesList name; each summary
        // holds only the id.
        await vault.Commands.AddHandler(context => context.TryRespondOk(new DataVaultEntriesListResponse(_entries.Values.Select(entry => new DataVaultEntrySummary { ID = entry.ID }))),
            new DeliveryHandlerParameters { InvokationFilter = DeliveryInvocationFilter.ByName(DataVaultAPI.Commands.EntriesList) });
        // Ids with no entry drop out, so a missing entry comes back as an empty result and
        // EntryGet gives null.
        await vault.Commands.AddHandler<DataVaultEntriesGetArguments>((context, arguments) =>
            context.TryRespondOk(new DataVaultEntriesGetResponse(arguments!.IDs.Select(id => _entries.GetValueOrDefault(Key(id))).ExceptNull())));
        // A substring search over each value's compact JSON. {"mode":"locked"} contains locked, so
        // only door/1 matches after the change.
        await vault.Commands.AddHandler<DataVaultEntriesQueryArguments>((context, arguments) =>
            context.TryRespondOk(new DataVaultEntriesQueryResponse(_entries.Values.Where(entry => entry.Value.ToString(Formatting.None).Contains(arguments!.Query)))));
        await vault.Commands.AddHandler<DataVaultEntriesSetArguments>(async (context, arguments) =>
        {
            // Each new entry is paired with the stored one, or with null for a new id, before the
            // write. That yields Added for door/1 first, then Modified with the open value as Old.
            var changes = arguments!.Items.Select(entry => EntityModification.Create(entry, _entries.GetValueOrDefault(Key(entry.ID)))).ToList();
            arguments.Items.ForEach(entry => _entries[Key(entry.ID)] = entry);
            // The event is emitted before the reply, and both carry the same change list.
            await vault.EventEmit(new DataVaultEntriesModifiedEvent { Changes = changes });
            await context.TryRespondOk(new DataVaultEntriesSetResponse { Changes = changes });
        });
        // Only removed entries are returned: deleting door/2 and door/9 returns door/2 with value
        // 2.
        await vault.Commands.AddHandler<DataVaultEntriesDeleteArguments>((context, arguments) =>
            context.TryRespondOk(new DataVaultEntriesDeleteResponse(arguments!.IDs.Select(id => _entries.Remove(Key(id), out var entry) ? entry : null).ExceptNull())));
        await vault.Initialize();
        var caller = await _bus.Service("caller", services => services.AddDataVaultClient());
        return await caller.ServiceProvider.GeDataVaultClientEndpointFactory().Create(caller.ServiceSignature.Node);
    }

    [Fact]
    public async Task EntriesAreSetReadListedQueriedAndDeleted()
    {
        var client = await Start();
        var modified = new TaskCompletionSource<DataVaultEntriesModifiedEvent>();
        // Registered before the first set. TrySetResult keeps only the first event, which is the
        // door/1 change.
        await client.EntriesModified.AddHandler((context, data) => Task.FromResult(modified.TrySetResult(data!)));

        var added = await client.EntrySet("door/1", new { mode = "open" }).Unwrap();
        var changed = await client.EntrySet("door/1", new { mode = "locked" }).Unwrap();
        var batch = await client.EntriesSet(new[] { ("door/2", 2), ("door/3", 3) }).Unwrap();
        var got = await client.EntryGet("door/1").Unwrap();
        var listed = await client.EntriesList().Unwrap();
        var queried = await client.EntriesQuery("locked").Unwrap();
        var deleted = await client.EntriesDelete(new[] { "door/2", "door/9" }).Unwrap();
        var missing = await client.EntryGet("door/2").Unwrap();

        Assert.Equal((EntityModificationType.Added, EntityModificationType.Modified), (added.Type, changed.Type));
        Assert.Equal(("open", "locked"), ((string)changed.Old.Value["mode"]!, (string)changed.Current.Value["mode"]!));
        Assert.Equal(2, batch.Count);
        Assert.Equal("locked", (string)got.Value["mode"]!);
        Assert.Equal(["door/1", "door/2", "door/3"], listed.Select(entry => (string)entry.ID!).Order());
        Assert.Equal("door/1", (string)queried.Single().ID!);
        Assert.Equal(2, (int)deleted.Single().Value);
        Assert.Null(missing);
        Assert.Equal("door/1", (string)(await modified.Task.WaitAsync(TimeSpan.FromSeconds(60))).Changes.Single().Current.ID!);
    }

    [Fact]
    public async Task CommandNoVaultAnswersTimesOut()
    {
        var caller = await _bus.Service("caller", services => services.AddDataVaultClient());
        var client = await caller.ServiceProvider.GeDataVaultClientEndpointFactory().Create("absent");

        // No endpoint serves node absent, so the 500 ms timeout ends the list command with a
        // Timeout state.
        var result = await client.EntriesList(new RequestParameters { Timeout = TimeSpan.FromMilliseconds(500) });

        Assert.Equal(MqttResultState.Timeout, result.ResultState);
    }
}
