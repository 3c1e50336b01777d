/*
 * Checks that archivist commands, built with the query builder and sent through a plain remote
 * endpoint, carry only the fields that were set. It also checks that the archivist filters,
 * deletes and announces by those fields. The archivist is a local endpoint over an in-memory list
 * of three records, started alongside a caller service on the shared bus.
 */
using Brivimex.API;
using Brivimex.Bus.Mqtt;
using Brivimex.Service.Archivist.Commands;
using Brivimex.Service.Archivist.Events;
using Newtonsoft.Json.Linq;

namespace Brivimex.Service.Archivist.Tests;

using Bus = Brivimex.Service.Tests.Bus;

/// <summary>
/// No part holds an archivist client, so a caller reaches the archivist through the SDK's remote
/// endpoint on the archivist's signature; the archivist, held on a local endpoint, filters its
/// records by the fields the query builder set.
/// </summary>
public class ArchivistTests : IAsyncLifetime
{
    private readonly Bus _bus = new();

    public Task InitializeAsync() => _bus.InitializeAsync();

    public Task DisposeAsync() => _bus.DisposeAsync();

    /// <summary>
    /// Builds a record with the given RID and topic; the header name is fixed and the payload
    /// echoes the RID.
    /// </summary>
    private static ArchiveRecord Record(long rid, string topic) => new() { RID = rid, Topic = topic, Header = new MqttMessageHeader { Name = "state" }, Payload = new JObject { ["rid"] = rid } };

    [Fact]
    public async Task RecordsAreGotAndDeletedByTheFieldsTheBuilderSet()
    {
        var records = new List<ArchiveRecord> { Record(1, "vm/ld/relay1/states"), Record(2, "vm/ld/relay1/states"), Record(3, "vm/ld/led1/states") };
        // An unset field matches every record. Topic must be equal and RID strictly greater, so
        // RidGreaterThen 1 keeps records 2 and 3.
        bool Matches(ArchiveRecordsQueryBasic query, ArchiveRecord record) =>
            (!query.Topic.HasValue || record.Topic == query.Topic) && (!query.RidGreaterThen.HasValue || record.RID > query.RidGreaterThen);
        var service = await _bus.Service("archivist");
        var archivist = new LocalEndpoint(service, ArchivistAPI.Signature.WithNode(service.ServiceSignature.Node), "archivist");
        var sent = new List<JObject>();
        await archivist.Commands.AddHandler<RecordsGetArguments>((context, arguments) =>
        {
            // Keeps the raw payload so the test can see which fields the builder actually wrote.
            sent.Add(context.Delivery.Payload);
            // A missing Limit means no cap.
            return context.TryRespondOk(new RecordsGetResponse(records.Where(record => Matches(arguments!, record)).Take(arguments!.Limit ?? int.MaxValue)));
        });
        await archivist.Commands.AddHandler<RecordsDeleteArguments>(async (context, arguments) =>
        {
            var deleted = records.Where(record => Matches(arguments!, record)).ToList();
            // Removes exactly the matched instances; the event and the reply then carry them.
            records.RemoveAll(deleted.Contains);
            await archivist.EventEmit(new RecordsDeletedEvent(deleted));
            await context.TryRespondOk(new RecordsDeleteResponse(deleted));
        });
        await archivist.Initialize();
        var caller = await _bus.Service("caller");
        var remote = new RemoteEndpoint(caller, ArchivistAPI.Signature.WithNode(caller.ServiceSignature.Node), "archivist");
        await remote.Initialize();
        var deletedEvent = new TaskCompletionSource<RecordsDeletedEvent>();
        // Registered before the delete command is sent, so the handler is in place when
        // RecordsDeletedEvent is emitted.
        await remote.Events.AddHandler<RecordsDeletedEvent>((context, data) => Task.FromResult(deletedEvent.TrySetResult(data!)));

        var got = await remote.Command(RecordsGetArguments.Builder.WithTopic("vm/ld/relay1/states")).AsMqttResult<RecordsGetResponse>().Unwrap();
        var after = await remote.Command(RecordsGetArguments.Builder.WithRidGreaterThen(1)).AsMqttResult<RecordsGetResponse>().Unwrap();
        var deleted = await remote.Command(RecordsDeleteArguments.Builder.WithTopic("vm/ld/led1/states")).AsMqttResult<RecordsDeleteResponse>().Unwrap();

        Assert.Equal([1L, 2L], got.Items.Select(record => record.RID));
        Assert.Equal([2L, 3L], after.Items.Select(record => record.RID));
        // The builder set only the topic, so the first payload has no other property.
        Assert.Equal(["topic"], sent[0].Properties().Select(property => property.Name));
        // Deleting by the led1 topic removes record 3 and leaves two.
        Assert.Equal((3L, 2), (deleted.Items.Single().RID, records.Count));
        Assert.Equal(3L, (await deletedEvent.Task.WaitAsync(TimeSpan.FromSeconds(60))).Items.Single().RID);
        // Reads the API metadata from the type and checks its English titles.
        var api = ApiMetadata.FromType<ArchivistAPI>();
        Assert.Equal(("Archivist API", "Records get"), (api.Title.GetValue("en"), api.Commands.Values.Single(command => command.Name == "archive_records_get").Title.GetValue("en")));
    }
}
