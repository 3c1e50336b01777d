/*
 * Declares what a data vault client offers: listing entry summaries, getting, querying, setting
 * and deleting entries, and a subscription to modification events. Get, set and delete each have
 * batch and single-item forms, with a JToken overload next to a generic one that takes any id or
 * value type. Every call returns a task of MqttResult, so callers await the reply and read the
 * mapped payload from it.
 */
using Newtonsoft.Json.Linq;
using Brivimex;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using Brivimex.Service.DataVault.Events;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivimex.Service.DataVault.Client
{
    public interface IDataVaultClient : IRemoteEndpoint
    {
        /// <summary>
        /// Delivers DataVaultEntriesModifiedEvent messages.
        /// </summary>
        IDeliverySubscription<DataVaultEntriesModifiedEvent> EntriesModified { get; }

        /// <summary>
        /// Returns summaries, not full entries.
        /// </summary>
        Task<MqttResult<List<DataVaultEntrySummary>>> EntriesList(RequestParameters parameters = null);

        Task<MqttResult<List<DataVaultEntry>>> EntriesGet(IEnumerable<JToken> ids, RequestParameters parameters = null);
        Task<MqttResult<List<DataVaultEntry>>> EntriesGet<TID>(IEnumerable<TID> ids, RequestParameters parameters = null);
        /// <summary>
        /// Single-item forms return one element instead of a list; in DataVaultClient it is null
        /// when the reply holds none.
        /// </summary>
        Task<MqttResult<DataVaultEntry>> EntryGet(JToken id, RequestParameters parameters = null);
        Task<MqttResult<DataVaultEntry>> EntryGet<TID>(TID id, RequestParameters parameters = null);

        /// <summary>
        /// Query text is sent as a string; pagination is optional.
        /// </summary>
        Task<MqttResult<List<DataVaultEntry>>> EntriesQuery(string query, Pagination pagination = null, RequestParameters parameters = null);

        /// <summary>
        /// Set calls return the modifications the vault reports, not the stored entries.
        /// </summary>
        Task<MqttResult<List<EntityModification<DataVaultEntry>>>> EntriesSet(IEnumerable<DataVaultEntry> items, RequestParameters parameters = null);
        /// <summary>
        /// Two generic batch shapes, key/value pairs and tuples, both turned into entries before
        /// sending.
        /// </summary>
        Task<MqttResult<List<EntityModification<DataVaultEntry>>>> EntriesSet<TID, TValue>(IEnumerable<KeyValuePair<TID, TValue>> items, RequestParameters parameters = null);
        Task<MqttResult<List<EntityModification<DataVaultEntry>>>> EntriesSet<TID, TValue>(IEnumerable<(TID, TValue)> items,  RequestParameters parameters = null);
        Task<MqttResult<EntityModification<DataVaultEntry>>> EntrySet(JToken id, JToken value, RequestParameters parameters = null);
        Task<MqttResult<EntityModification<DataVaultEntry>>> EntrySet<TID, TValue>(TID id, TValue value, RequestParameters parameters = null);

        /// <summary>
        /// Delete calls return the affected entries.
        /// </summary>
        Task<MqttResult<List<DataVaultEntry>>> EntriesDelete(IEnumerable<JToken> ids, RequestParameters parameters = null);
        Task<MqttResult<List<DataVaultEntry>>> EntriesDelete<TID>(IEnumerable<TID> ids, RequestParameters parameters = null);
        Task<MqttResult<DataVaultEntry>> EntryDelete(JToken id, RequestParameters parameters = null);
        Task<MqttResult<DataVaultEntry>> EntryDelete<TID>(TID id, RequestParameters parameters = null);
    }
}
