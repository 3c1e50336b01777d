using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Brivimex.Bus.Mqtt;
using Brivimex.Service.Informer;
using Brivimex.Service.Informer.Client.WellKnown;
using Brivimex.Service.Informer.Commands;
using Brivimex.Service.Informer.Events;

namespace Brivimex.Service.Informer
{
    /// <summary>
    /// Informer client interface
    /// </summary>
    public interface IInformerClient : IRemoteEndpoint, IAsyncDisposable
    {
        /// <summary>
        /// Delivery subscription <see cref="EntriesModifiedEvent"/>
        /// </summary>
        IDeliverySubscription<EntriesModifiedEvent> EntriesModified { get; }

        /// <summary>
        /// Cached well-known lists, one cache per culture.
        /// </summary>
        IWellKnownEntriesList WellKnown { get; }

        //
        // =================================================
        // ==== Entries
        // =================================================
        //

        /// <summary>
        /// Get list of catalog's items
        /// </summary>
        /// <remarks>
        /// Invocation of <see cref="EntriesList"/> could be done without subscription on events <see cref="EntriesModified"/>. This subscription could be taken on demand.
        /// </remarks>
        /// <param name="parameters">Optional request parameters</param>
        /// <returns>Task with request result</returns>
        /// <exception cref="Bus.Mqtt.MqttRequestException">Request failed on some circumstances</exception>
        /// <exception cref="ArgumentNullException">The item.Name is null</exception>
        /// <exception cref="ArgumentException">The item.Name doesn't match MQTT topic filter or could't be defined at all</exception>
        Task<MqttResult<EntriesListResponse>> EntriesList(RequestParameters parameters = null);

        /// <summary>
        /// Get catalog's item
        /// </summary>
        /// <param name="name">Item's name <see cref="EntryInfo.Name"/></param>
        /// <param name="cultureInfo">Culture information</param>
        /// <param name="parameters">Optional request parameters</param>
        /// <returns>Task with request result</returns>
        /// <exception cref="Bus.Mqtt.MqttRequestException">Request failed on some circumstances</exception>
        /// <exception cref="ArgumentNullException">The item.Name is null</exception>
        /// <exception cref="ArgumentException">The item.Name doen't match MQTT topic filter or could't be defined at all</exception>
        Task<MqttResult<CatalogEntry>> EntryGet(string name, CultureInfo cultureInfo = null, RequestParameters parameters = null);

        /// <summary>
        /// Get catalog's item
        /// </summary>
        /// <param name="names">Item's name <see cref="EntryInfo.Name"/> combined with culture name <see cref="EntryInfo.CultureName"/> for localization</param>
        /// <param name="cultureInfo">Culture information</param>
        /// <param name="parameters">Optional request parameters</param>
        /// <returns>Task with request result</returns>
        /// <exception cref="Bus.Mqtt.MqttRequestException">Request failed on some circumstances</exception>
        /// <exception cref="ArgumentNullException">The item.Name is null</exception>
        /// <exception cref="ArgumentException">The item.Name doen't match MQTT topic filter or could't be defined at all</exception>
        Task<MqttResult<EntriesGetResponse>> EntriesGet(IEnumerable<string> names, CultureInfo cultureInfo = null, RequestParameters parameters = null);

        /// <summary>
        /// Query catalog entries
        /// </summary>
        /// <param name="query">Filter's query. More details about query you could find at <see cref="CatalogEntry.Name"/> and <see cref="CatalogEntry.Title"/> </param>
        /// <param name="pagination">Pagination parameters</param>
        /// <param name="parameters">Optional request parameters</param>
        /// <returns>Task with request result</returns>
        /// <exception cref="Bus.Mqtt.MqttRequestException">Request failed on some circumstances</exception>
        /// <exception cref="ArgumentNullException">The item.Name is null</exception>
        /// <exception cref="ArgumentException">The item.Name doen't match MQTT topic filter or could't be defined at all</exception>
        Task<MqttResult<EntriesQueryResponse>> EntriesQuery(string query, Pagination pagination = null, RequestParameters parameters = null);

        /// <summary>
        /// Add or modify catalog's item
        /// </summary>
        /// <param name="item">Catalog's item</param>
        /// <param name="parameters">Optional request parameters</param>
        /// <returns>Task with request result</returns>
        /// <exception cref="Bus.Mqtt.MqttRequestException">Request failed on some circumstances</exception>
        /// <exception cref="ArgumentNullException">The item is null</exception>
        /// <exception cref="KeyNotFoundException">The item.Name is null</exception>
        /// <exception cref="ArgumentException">The item.Name doesn't match MQTT topic filter or could't be defined at all</exception>
        Task<MqttResult<EntriesSetResponse>> EntrySet(CatalogEntry item, RequestParameters parameters = null);

        /// <summary>
        /// Add or modify catalog's items
        /// </summary>
        /// <param name="items">Catalog's items</param>
        /// <param name="parameters">Optional request parameters</param>
        /// <returns>Task with request result</returns>
        /// <exception cref="Bus.Mqtt.MqttRequestException">Request failed on some circumstances</exception>
        /// <exception cref="ArgumentNullException">The items is null or one of the items inside</exception>
        /// <exception cref="KeyNotFoundException">The item.Name is null</exception>
        /// <exception cref="ArgumentException">The item.Name doen't match MQTT topic filter or could't be defined at all</exception>
        Task<MqttResult<EntriesSetResponse>> EntriesSet(IEnumerable<CatalogEntry> items, RequestParameters parameters = null);

        /// <summary>
        /// Delete  catalog's by item's name
        /// </summary>
        /// <param name="itemInfo">Catalog's item. Could be used prepared catalog's item <see cref="CatalogEntry.AsInfo"/> or constructed <c>new EntryInfo(catalogItemName)</c></param>
        /// <param name="parameters">Optional request parameters</param>
        /// <returns>Task with request result</returns>
        /// <exception cref="Bus.Mqtt.MqttRequestException">Request failed on some circumstances</exception>
        /// <exception cref="ArgumentNullException">The item is null</exception>
        /// <exception cref="KeyNotFoundException">The item.Name is null</exception>
        /// <exception cref="ArgumentException">The item.Name doen't match MQTT topic filter or could't be defined at all</exception>
        Task<MqttResult<EntriesDeleteResponse>> EntryDelete(CatalogEntryInfo itemInfo, RequestParameters parameters = null);

        /// <summary>
        /// Delete  catalog's by items name
        /// </summary>
        /// <param name="itemInfos">Catalog's items. Could be used prepared catalog's item <see cref="CatalogEntry.AsInfo"/> or constructed <c>new EntryInfo(catalogItemName)</c></param>
        /// <param name="parameters">Optional request parameters</param>
        /// <returns>Task with request result</returns>
        /// <exception cref="Bus.Mqtt.MqttRequestException">Request failed on some circumstances</exception>
        /// <exception cref="ArgumentNullException">The items is null or one of the items inside</exception>
        /// <exception cref="KeyNotFoundException">The item.Name is null</exception>
        /// <exception cref="ArgumentException">The item.Name doen't match MQTT topic filter or could't be defined at all</exception>
        Task<MqttResult<EntriesDeleteResponse>> EntriesDelete(IEnumerable<CatalogEntryInfo> itemInfos, RequestParameters parameters = null);
    }
}
