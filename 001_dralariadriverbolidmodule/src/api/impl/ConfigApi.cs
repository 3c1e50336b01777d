/*
 * Deletes a reader's SECTION and SECTIONGROUP items, adds them back according to the reader's
 * flags, and copies access-point settings into the matching entries of access levels. Reader item
 * calls go through the Orion context API. Access-level reads and writes go through the
 * access-level API. Each method stops at the first unsuccessful result and returns it, and it does
 * not undo steps that already succeeded.
 */
using dralaria.driver.bolid.module.api.interfaces;
using dralaria.driver.bolid.module.api.models;
using dralaria.driver.bolid.module.interfaces;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.Text.Json;

namespace dralaria.driver.bolid.module.api.impl
{
    /// <summary>
    /// Настройка ПО Орион
    /// </summary>
    internal sealed class ConfigApi : IConfigApi
    {
        /// <summary>
        /// логгер
        /// </summary>
        private readonly ILogger _logger;
        private readonly IContextOrionApi _orionApi;
        private readonly IAccessLevelApi _accessLevelApi;
        private readonly IOptions<BolidOptions> _options;
        /// <summary>
        /// Конструктор
        /// </summary>
        public ConfigApi(IContextOrionApi orionApi, IAccessLevelApi accessLevelApi, IOptions<BolidOptions> options, ILogger logger)
        {
            _orionApi = orionApi;
            _accessLevelApi = accessLevelApi;
            _options = options;
            _logger = logger;
        }
        /// <inheritdoc/>
        public async Task<IApiResult> DeleteReaderItemsAsync(IReader reader, CancellationToken token)
        {
            // The total item count is fetched first, because the paging below needs it to know how
            // many pages to read.
            var countRequest = new GetReaderItemsCountRequest { ReaderId = reader.BolidId };
            var countResult = await _orionApi.GetReaderItemsCountAsync(countRequest, token);
            if (false == countResult.Success)
            {
                return new ApiResult<TReaderItem>(null, countResult);
            }
            // NextOffset gives one offset/count pair for each page, sized by UnitsPerRequest, and
            // the loop ends when it returns false.
            var listRequest = new ListRequest(_options.Value.UnitsPerRequest, countResult.Result);
            // Items are collected from every page before anything is deleted, so all paged reads
            // finish before the first delete.
            var itemsToDelete = new List<TReaderItem>();
            while (true == listRequest.NextOffset(out var offset, out var count))
            {
                var getPageRequest = new GetReaderItemsRequest { ReaderId = reader.BolidId, Count = count, Offset = offset };
                var getPageResult = await _orionApi.GetReaderItemsAsync(getPageRequest, token);
                if (false == getPageResult.Success)
                {
                    return new ApiResult<TReaderItem>(null, getPageResult);
                }
                foreach (var item in getPageResult.Result)
                {
                    // Only these two item types are removed and all other reader items stay. They
                    // are the same types that SetupReaderAsync adds.
                    if (item.ItemType == "SECTION" ||
                        item.ItemType == "SECTIONGROUP")
                    {
                        itemsToDelete.Add(item);
                    }
                }
            }
            foreach (var item in itemsToDelete)
            {
                var deleteRequest = new DeleteReaderItemRequest { ReaderItem = item };
                var deleteResult = await _orionApi.DeleteReaderItemAsync(deleteRequest, token);
                // Items deleted before a failure stay deleted.
                if (false == deleteResult.Success)
                {
                    return new ApiResult<TReaderItem>(null, deleteResult);
                }
            }
            return new ApiResult();
        }
        /// <inheritdoc/>
        public async Task<IApiResult> SetupAccessPointAsync(IEnumerable<IAccessPoint> accessPoints, CancellationToken token)
        {
            // Each result holds one batch of access levels. If a batch fails, the method returns
            // that failure and later batches are not read.
            await foreach (var result in _accessLevelApi.GetAccessLevels(token))
            {
                if (false == result.Success)
                {
                    return result;
                }
                // Keeps levels that have at least one item whose ItemId matches an access point's
                // BolidId. The value selector also writes the updated array back into x.Items. For
                // example, level 5 with items 10 and 11 and one access point with BolidId 10 gives
                // the entry 5 → [10 updated, 11 unchanged].
                var updatedItems = result.Result
                    .Where(x => x.Items.Any(x => accessPoints
                        .FirstOrDefault(ap => ap.BolidId == x.ItemId) != null))
                    .ToDictionary(x => x.Id, x => x.Items = x.Items
                        .Select(x =>
                        {
                            // If several access points share a BolidId, only the first one is
                            // applied.
                            var accessPoint = accessPoints.FirstOrDefault(ap => ap.BolidId == x.ItemId);
                            if (accessPoint != null)
                            {
                                x.Rights = accessPoint.Rights;
                                x.Antipassback = accessPoint.Antipassback;
                                x.LockTime = accessPoint.AntipassbackLockTime;
                                x.IsZonalAntipassback = accessPoint.IsZonalAntipassback;
                            }
                            return x;
                        }).ToArray());
                foreach (var (id, items) in updatedItems)
                {
                    // The whole item array, with unmatched items included, replaces the level's
                    // Items.
                    var updateResult = await _accessLevelApi.UpdateAccessLevel(id, x => x.Items = items, token);
                    if (false == updateResult.Success)
                    {
                        return updateResult;
                    }
                }
            }
            return new ApiResult();
        }
        /// <inheritdoc/>
        public async Task<IApiResult> SetupReaderAsync(IReader reader, CancellationToken token)
        {
            // Capacity is 2 because there are only two flags. If neither flag is set, nothing is
            // sent and success is returned.
            var types = new List<string>(2);
            if (reader.IsAllSections)
            {
                types.Add("SECTION");
            }
            if (reader.IsAllSectionGroups)
            {
                types.Add("SECTIONGROUP");
            }
            foreach (var type in types)
            {
                // One item is added per selected type, bound to the reader's BolidId with ItemId
                // 0.
                var item = new TReaderItem { ItemId = 0, ItemType = type, ReaderId = reader.BolidId };
                var request = new AddReaderItemRequest { ReaderItem = item };
                var result = await _orionApi.AddReaderItemAsync(request, token);
                if (false == result.Success)
                {
                    // Types added before a failure are not removed.
                    return result;
                }
            }
            return new ApiResult();
        }
    }
}
