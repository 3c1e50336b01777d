/*
 * Wraps data vault commands as typed, awaitable calls on a remote endpoint and keeps a typed
 * subscription to entry modification events. Each method builds an arguments object (or, for
 * listing, just a command name), sends it through the inherited Command, and maps the reply
 * payload with AsMqttResult. Batch calls replace a null payload collection with an empty list,
 * while single-item calls take the first element or null. Generic overloads convert ids and values
 * with ToJson and forward to the JToken overloads, so each operation has one wire path.
 */
using Newtonsoft.Json.Linq;
using Microsoft.Extensions.Logging;
using Brivimex;
using Brivimex.API;
using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using Brivimex.Service.DataVault.Commands;
using Brivimex.Service.DataVault.Events;
using System.Linq;
using System.Collections.Generic;
using System.Json.Serialization;
using System.Threading.Tasks;

namespace Brivimex.Service.DataVault.Client
{
    internal class DataVaultClient : RemoteEndpoint, IDataVaultClient
    {
        /// <summary>
        /// The node argument goes to DataVaultAPI.Signature.WithNode as given, and "data_vault" and
        /// the logger go to the RemoteEndpoint base along with the context.
        /// </summary>
        public DataVaultClient(
            IServiceContext context,
            string node = null,
            ILogger<DataVaultClient> logger = null
        ) : base(
            context,
            DataVaultAPI.Signature.WithNode(node),
            "data_vault",
            logger
        )
        {
            // Created in the constructor, so the subscription exists before any command is sent
            // and is typed to DataVaultEntriesModifiedEvent.
            EntriesModified = Events.CreateTypedSubscription<DataVaultEntriesModifiedEvent>();
        }

        /// <summary>
        /// Expression-bodied, so the metadata is rebuilt from DataVaultAPI on every read.
        /// </summary>
        public override IApiEndpointMetadata API => ApiMetadata.FromType<DataVaultAPI>();

        public IDeliverySubscription<DataVaultEntriesModifiedEvent> EntriesModified { get; }

        /// <summary>
        /// Sends the command by name with no arguments object; a null Items in the response becomes
        /// an empty list, so the mapped value is not null.
        /// </summary>
        public Task<MqttResult<List<DataVaultEntrySummary>>> EntriesList(RequestParameters parameters = null)
            => Command(
                "data_vault_entries_list",
                parameters
            )
            .AsMqttResult(delivery => delivery
                .GetPayload<DataVaultEntriesListResponse>().Items ?? new List<DataVaultEntrySummary>()
            );

        public Task<MqttResult<List<DataVaultEntry>>> EntriesGet(IEnumerable<JToken> ids, RequestParameters parameters = null)
            => Command<DataVaultEntriesGetArguments>(
                new DataVaultEntriesGetArguments(ids),
                parameters
            )
            .AsMqttResult(delivery => delivery
                .GetPayload<DataVaultEntriesGetResponse>().Items ?? new List<DataVaultEntry>()
            );

        /// <summary>
        /// Select is lazy, so each id is turned into JSON only as the arguments object enumerates
        /// the sequence.
        /// </summary>
        public Task<MqttResult<List<DataVaultEntry>>> EntriesGet<TID>(IEnumerable<TID> ids, RequestParameters parameters = null)
            => EntriesGet(ids.Select(x => x.ToJson()), parameters);

        /// <summary>
        /// Reuses the batch get arguments with a single id; a null or empty Items list yields a
        /// null entry instead of an error.
        /// </summary>
        public Task<MqttResult<DataVaultEntry>> EntryGet(JToken id, RequestParameters parameters = null)
            => Command<DataVaultEntriesGetArguments>(
                new DataVaultEntriesGetArguments(id),
                parameters
            )
            .AsMqttResult(delivery => 
                delivery
                .GetPayload<DataVaultEntriesGetResponse>().Items?.FirstOrDefault()
            );

        public Task<MqttResult<DataVaultEntry>> EntryGet<TID>(TID id, RequestParameters parameters = null)
            => EntryGet(id.ToJson(), parameters);

        /// <summary>
        /// The result is the list of changes the response reports, not the stored entries; null
        /// Changes becomes an empty list.
        /// </summary>
        public Task<MqttResult<List<EntityModification<DataVaultEntry>>>> EntriesSet(IEnumerable<DataVaultEntry> items, RequestParameters parameters = null)
            => Command<DataVaultEntriesSetArguments>(
                new DataVaultEntriesSetArguments(items),
                parameters
            )
            .AsMqttResult(delivery => delivery
                .GetPayload<DataVaultEntriesSetResponse>().Changes ?? new List<EntityModification<DataVaultEntry>>()
            );

        /// <summary>
        /// Each key/value pair becomes an entry through DataVaultEntry.Create before the batch
        /// call.
        /// </summary>
        public Task<MqttResult<List<EntityModification<DataVaultEntry>>>> EntriesSet<TID, TValue>(
            IEnumerable<KeyValuePair<TID, TValue>> items,
            RequestParameters parameters = null
        )
            => EntriesSet(items.Select(x => DataVaultEntry.Create(x.Key, x.Value)), parameters);

        /// <summary>
        /// Same as the pair overload, with the tuple's first item as id and second as value.
        /// </summary>
        public Task<MqttResult<List<EntityModification<DataVaultEntry>>>> EntriesSet<TID, TValue>(
            IEnumerable<(TID, TValue)> items,
            RequestParameters parameters = null
        )
            => EntriesSet(items.Select(x => DataVaultEntry.Create(x.Item1, x.Item2)), parameters);

        /// <summary>
        /// Builds the DataVaultEntry directly from the two tokens, and returns the first reported
        /// change or null when none is reported.
        /// </summary>
        public Task<MqttResult<EntityModification<DataVaultEntry>>> EntrySet(JToken id, JToken value, RequestParameters parameters = null)
            => Command<DataVaultEntriesSetArguments>(
                new DataVaultEntriesSetArguments(
                    new DataVaultEntry(id, value)
                ),
                parameters
            )
            .AsMqttResult(delivery => 
                delivery
                .GetPayload<DataVaultEntriesSetResponse>().Changes?.FirstOrDefault()
            );

        /// <summary>
        /// Both id and value go through ToJson, so any type ToJson accepts can be stored.
        /// </summary>
        public Task<MqttResult<EntityModification<DataVaultEntry>>> EntrySet<TID, TValue>(TID id, TValue value, RequestParameters parameters = null)
            => EntrySet(id.ToJson(), value.ToJson(), parameters);

        /// <summary>
        /// A null pagination is passed through unchanged to the query arguments; a null Items in
        /// the reply becomes an empty list.
        /// </summary>
        public Task<MqttResult<List<DataVaultEntry>>> EntriesQuery(string query, Pagination pagination = null, RequestParameters parameters = null)
            => Command<DataVaultEntriesQueryArguments>(
                new DataVaultEntriesQueryArguments(
                    query,
                    pagination
                ),
                parameters
            )
            .AsMqttResult(delivery => delivery
                .GetPayload<DataVaultEntriesQueryResponse>().Items ?? new List<DataVaultEntry>()
            );

        /// <summary>
        /// Deletion replies carry entries in Items, so the result is a list of DataVaultEntry
        /// rather than modification records.
        /// </summary>
        public Task<MqttResult<List<DataVaultEntry>>> EntriesDelete(IEnumerable<JToken> ids, RequestParameters parameters = null)
            => Command<DataVaultEntriesDeleteArguments>(
                new DataVaultEntriesDeleteArguments(ids),
                parameters
            )
            .AsMqttResult(delivery => delivery
                .GetPayload<DataVaultEntriesDeleteResponse>().Items ?? new List<DataVaultEntry>()
            );

        public Task<MqttResult<List<DataVaultEntry>>> EntriesDelete<TID>(IEnumerable<TID> ids, RequestParameters parameters = null)
            => EntriesDelete(ids.Select(x => x.ToJson()), parameters);

        /// <summary>
        /// Yields the first entry the reply lists, or null when Items is null or empty.
        /// </summary>
        public Task<MqttResult<DataVaultEntry>> EntryDelete(JToken id, RequestParameters parameters = null)
            => Command<DataVaultEntriesDeleteArguments>(
                new DataVaultEntriesDeleteArguments(id),
                parameters
            )
            .AsMqttResult(delivery =>
                delivery
                .GetPayload<DataVaultEntriesDeleteResponse>().Items?.FirstOrDefault()
            );

        public Task<MqttResult<DataVaultEntry>> EntryDelete<TID>(TID id, RequestParameters parameters = null)
            => EntryDelete(id.ToJson(), parameters);
    }
}
