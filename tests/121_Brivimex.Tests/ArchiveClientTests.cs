/*
 * Runs the archive client against an archive whose store is an in-memory list fed by file manager
 * events. InitializeAsync puts three services on one node: the archive subscribes to file manager
 * events and answers query, backup and restore commands over the shared list, a separate files
 * service publishes the events, and a caller service builds the client. Tests push events through
 * Archived, which stamps their timestamps and waits until the list holds them. They then drive the
 * client and check its replies and the list itself. Handlers take the list's lock when they read
 * or change it.
 */
using System.Json.Serialization;
using Brivimex.Bus.Mqtt;
using Brivimex.Service.Archive.Commands;
using Brivimex.Service.Archive.Events;
using Brivimex.Service.FileManager;
using Brivimex.Service.FileManager.Dto;
using Brivimex.Service.FileManager.Events;
using Microsoft.Extensions.DependencyInjection;

namespace Brivimex.Service.Archive.Tests;

using Bus = Brivimex.Service.Tests.Bus;

/// <summary>
/// The archive client over MQTTnet's broker on loopback, against an archive held on the SDK's local
/// endpoint: it keeps the events the file manager publishes, pages them newest first, backs them up
/// to a file and restores the missing ones from it, as the contracts say.
/// </summary>
public class ArchiveClientTests : IAsyncLifetime
{
    /// <summary>
    /// Upper bound on the polling loop in Archived and on the wait for the backup-created event.
    /// </summary>
    private static readonly TimeSpan Bound = TimeSpan.FromSeconds(60);
    private readonly Bus _bus = new();
    /// <summary>
    /// The archive's whole store. The event handler appends every delivery, query filters and pages
    /// it, backup snapshots it, restore adds to it, and tests trim it directly.
    /// </summary>
    private readonly List<MqttDelivery> _entries = new();
    /// <summary>
    /// Backups are written here, and restore looks up the requested file name inside this
    /// directory. DisposeAsync deletes it with its contents.
    /// </summary>
    private readonly string _directory = Directory.CreateTempSubdirectory("archive").FullName;
    private LocalEndpoint _files = default!;
    private IArchiveClient _client = default!;

    /// <summary>
    /// Every handler is added before its endpoint's Initialize. The archive is initialized before
    /// the publishing service and the client exist. All signatures use the archive service's node,
    /// so the subscription, the publisher and the client address the same node.
    /// </summary>
    public async Task InitializeAsync()
    {
        await _bus.InitializeAsync();
        var service = await _bus.Service("archive");
        var node = service.ServiceSignature.Node;
        var files = new RemoteEndpoint(service, FileManagerAPI.Signature.WithNode(node), "file_manager");
        // There is no name filter, so every file manager event lands in the list, deleted or
        // registered. That is why the first test's unfiltered query counts six.
        await files.Events.AddHandler(context => { lock (_entries) _entries.Add(context.Delivery); return Task.CompletedTask; });
        await files.Initialize();

        var archive = new LocalEndpoint(service, ArchiveAPI.Signature.WithNode(node), "archive");
        await archive.Commands.AddHandler<QueryArguments>((context, arguments) =>
        {
            lock (_entries)
            {
                // Null or empty EventNames keeps every entry; otherwise an entry must match one of
                // the listed (schema, name) pairs. Matches are ordered newest first by header
                // timestamp.
                var found = _entries.Where(entry => arguments!.EventNames.IsNullOrEmpty() || arguments.EventNames.Contains((entry.Header.Schema, entry.Header.Name)))
                                    .OrderByDescending(entry => entry.Header.Timestamp).ToList();
                // Without Pagination the whole match is returned. With Skip 2 and Limit 2 over
                // five matches f5..f1, the page is f3 and f2, while TotalCount stays 5 because it
                // counts the full match, not the page.
                var page = arguments!.Pagination is { } pagination ? found.Skip(pagination.Skip).Take(pagination.Limit) : found;
                return context.TryRespondOk(new QueryResponse { Items = page.ToList(), PagedResult = new PagedResult(found.Count, arguments.Pagination) });
            }
        });
        await archive.Commands.AddHandler<BackupArguments>(async (context, arguments) =>
        {
            // Each backup file is named from the current UTC ticks, and restore later finds it by
            // that bare name.
            var path = Path.Combine(_directory, $"archive-{DateTime.UtcNow.Ticks}.json");
            List<MqttDelivery> entries;
            // The list is copied under the lock, then serialized and written outside it.
            lock (_entries) entries = _entries.ToList();
            await File.WriteAllTextAsync(path, entries.ToJsonString());
            // The same file description goes into the event and the reply. The URL is the file URI
            // of the absolute path, and the size is read from disk after the write.
            var file = new FileDto
            {
                Name = Path.GetFileName(path), Path = path, Url = new Uri(path).AbsoluteUri, RegisteredBy = new EntityNameTitle { Name = "archive" },
                Metadata = new FileMetadata { Size = new FileInfo(path).Length, ContentType = "application/json", CreatedTimestamp = DateTimeOffset.Now }
            };
            // The event goes out before the reply; the test checks that both carry the same file
            // name.
            await archive.EventEmit(new BackupCreatedEvent { File = file, EntriesCount = entries.Count });
            await context.TryRespondOk(new BackupResponse { File = file, EntriesCount = entries.Count });
        });
        await archive.Commands.AddHandler<BackupRestoreArguments>(async (context, arguments) =>
        {
            var path = Path.Combine(_directory, arguments!.FileName);
            // An unknown file is answered with an error and no event, which the client reports as
            // MqttResultState.Error.
            if (!File.Exists(path))
            {
                await context.TryRespondError($"no backup {arguments.FileName}");
                return;
            }
            var saved = (await File.ReadAllTextAsync(path)).FromJson<List<MqttDelivery>>();
            int restored;
            lock (_entries)
            {
                // Only deliveries whose header ID is not already kept are added. Example: the
                // backup holds a, b and c, two of them are removed, and restore adds those two
                // back, so EntriesCount is 2 and the list holds three again.
                var missing = saved.Where(entry => _entries.All(kept => kept.Header.ID != entry.Header.ID)).ToList();
                _entries.AddRange(missing);
                restored = missing.Count;
            }
            var file = new FileDto { Name = arguments.FileName, Path = path, Url = new Uri(path).AbsoluteUri, RegisteredBy = new EntityNameTitle { Name = "archive" }, Metadata = new FileMetadata { Size = new FileInfo(path).Length } };
            await archive.EventEmit(new BackupRestoredEvent { File = file, EntriesCount = restored });
            await context.TryRespondOk(new BackupRestoreResponse { File = file, EntriesCount = restored });
        });
        await archive.Initialize();

        // A separate service publishes as the file manager, on the archive's node, so its events
        // match the archive's subscription.
        _files = new LocalEndpoint(await _bus.Service("files"), FileManagerAPI.Signature.WithNode(node), "file_manager");
        await _files.Initialize();
        var caller = await _bus.Service("caller", services => services.AddArchiveClient());
        _client = await caller.ServiceProvider.GetArchiveClientEndpointFactory().Create(node);
    }

    public async Task DisposeAsync()
    {
        await _bus.DisposeAsync();
        Directory.Delete(_directory, true);
    }

    private static FileDto Stored(string name) => new()
    {
        Name = name, Path = "/srv/files/" + name, Url = "https://127.0.0.1/files/" + name, RegisteredBy = new EntityNameTitle { Name = "operator" }, Metadata = new FileMetadata { Size = 1 }
    };

    private static (string, object) Deleted(string name) => (FileManagerAPI.Events.FilesDeleted, new FilesDeletedEvent(Stored(name)));

    private async Task Archived(params (string Name, object Payload)[] events)
    {
        // each event a second after the one before, so newest first is one order whatever order they arrive in
        var start = DateTimeOffset.Now;
        foreach (var (@event, index) in events.Select((@event, index) => (@event, index)))
        {
            var message = _files.BuildMessage(@event.Payload, @event.Name);
            message.Header.Timestamp = start.AddSeconds(index);
            await _files.EventEmit(message);
        }
        // Polls every 20 ms until the list holds as many entries as were sent, or until Bound
        // passes. Reaching the bound does not throw, so a shortfall shows only in the test's
        // assertions.
        var deadline = DateTime.UtcNow + Bound;
        while (_entries.Count < events.Length && DateTime.UtcNow < deadline)
            await Task.Delay(20);
    }

    [Fact]
    public async Task ArchivedEventsComeBackPageByPageNewestFirst()
    {
        // Five deleted events f1..f5 come first, then one registered event, so r.txt is the newest
        // and f5 is the newest deletion.
        await Archived(Enumerable.Range(1, 5).Select(i => Deleted($"f{i}.txt")).Append((FileManagerAPI.Events.FilesRegistered, new FilesRegisteredEvent(Stored("r.txt")))).ToArray());
        var pages = new List<ArchiveQueryResponse>();

        // Filtered to deletions, in chunks of two. The callback always returns true, and the test
        // expects pages of 2, 2 and 1.
        await _client.QueryChunks(new QueryArguments { EventNames = [("file_manager", "files_deleted")] }, page => { pages.Add(page); return Task.FromResult(true); }, chunkSize: 2);
        var first = new List<ArchiveQueryResponse>();
        // Unfiltered, in chunks of four, with a callback returning false. The test expects one
        // page of four, with a total of six and the registered event first.
        await _client.QueryChunks(new QueryArguments(), page => { first.Add(page); return Task.FromResult(false); }, chunkSize: 4);

        Assert.Equal([2, 2, 1], pages.Select(page => page.Items.Count));
        Assert.Equal(["f5.txt", "f4.txt", "f3.txt", "f2.txt", "f1.txt"], pages.SelectMany(page => page.Items).Select(item => item.Delivery.GetPayload<FilesDeletedEvent>().Items.Single().Name));
        Assert.All(pages.SelectMany(page => page.Items), item => Assert.Equal(("file_manager", "files_deleted"), (item.Schema, item.Name)));
        Assert.Equal((4, 6, "files_registered"), (first.Single().Items.Count, first.Single().PagedResult.TotalCount, first.Single().Items[0].Name));
    }

    [Fact]
    public async Task BackupIsWrittenAndRestoresOnlyTheMissingEntries()
    {
        await Archived(Deleted("a.txt"), Deleted("b.txt"), Deleted("c.txt"));
        var created = new TaskCompletionSource<BackupCreatedEvent>();
        // Added before Backup is sent, so the handler is in place when the event is emitted.
        await _client.BackupCreated.AddHandler((context, data) => Task.FromResult(created.TrySetResult(data!)));

        var backup = await _client.Backup(new BackupArguments()).Unwrap();
        // Removes two of the three archived entries, leaving one that restore must skip.
        lock (_entries) _entries.RemoveRange(0, 2);
        var restored = await _client.BackupRestore(new BackupRestoreArguments { FileName = backup.File.Name }).Unwrap();
        var unknown = await _client.BackupRestore(new BackupRestoreArguments { FileName = "none.json" });

        // The handler never sets EntriesDeletedCount, and the test expects it at 0.
        Assert.Equal((3, 0), (backup.EntriesCount, backup.EntriesDeletedCount));
        Assert.Equal(backup.File.Name, (await created.Task.WaitAsync(Bound)).File.Name);
        Assert.Equal((2, backup.File.Name), (restored.EntriesCount, restored.File.Name));
        Assert.Equal(3, _entries.Count);
        Assert.Equal(MqttResultState.Error, unknown.ResultState);
    }

    [Fact]
    public async Task QueryNoArchiveAnswersTimesOut()
    {
        var caller = await _bus.Service("caller", services => services.AddArchiveClient());
        // No endpoint serves node absent, so the 500 ms timeout ends the query with a Timeout
        // result state.
        var client = await caller.ServiceProvider.GetArchiveClientEndpointFactory().Create("absent");

        var result = await client.Query(new QueryArguments(), new RequestParameters { Timeout = TimeSpan.FromMilliseconds(500) });

        Assert.Equal(MqttResultState.Timeout, result.ResultState);
    }
}
