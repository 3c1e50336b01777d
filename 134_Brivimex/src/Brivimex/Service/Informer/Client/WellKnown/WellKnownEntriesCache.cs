/*
 * Loads localized reference catalogs from the informer service and keeps each one as a keyed
 * dictionary. Each catalog field wraps an EntryFactory call in an AsyncLazy, and the public
 * getters await the matching field. EntryFactory fetches one named entry in this cache's Culture,
 * parses its JSON data into a list, keys it and can enrich each item. Device models and event
 * events are enriched by awaiting the vendor and category dictionaries, so loading them pulls
 * those catalogs in as well. A failed load is logged and yields null, which the lookup helpers
 * treat as not found.
 */
using Microsoft.Extensions.Logging;
using Brivimex;
using Brivimex.Bus.Mqtt;
using Brivimex.Service.Informer;
using Brivimex.Service.Informer.WellKnown;
using Brivimex.Service.Informer.WellKnown.Device;
using Brivimex.Service.Informer.WellKnown.Device.Composition;
using Brivimex.Service.Informer.WellKnown.Device.Logical;
using System; using System.Collections; using System.Collections.Generic; using System.Globalization; using System.Json.Serialization; using System.Linq; using System.Threading.Tasks;

namespace Brivimex.Service.Informer.Client.WellKnown
{
    internal class WellKnownEntriesCache : IWellKnownEntriesCache
    {
        private readonly IInformerClient _client;
        private readonly ILogger _logger;

        /// <summary>
        /// Keyed by Vendor.Name; used by DeviceVendorGet and to resolve each model's VendorItem.
        /// </summary>
        private readonly AsyncLazy<Dictionary<string, Vendor>> _deviceVendors;
        private readonly AsyncLazy<Dictionary<string, EntryItem>> _deviceCategories;
        /// <summary>
        /// Keyed by the pair (model's Vendor, model's Name), so two vendors can share a model name;
        /// for example, an item with Vendor "v1" and Name "m1" is stored under ("v1", "m1").
        /// </summary>
        private readonly AsyncLazy<Dictionary<(string vendor, string model), Model>> _deviceModels;
        private readonly AsyncLazy<Dictionary<string, LogicalDeviceType>> _deviceLogicalTypes;

        /// <summary>
        /// Event items whose CategoryItems are resolved against _eventCategories.
        /// </summary>
        private readonly AsyncLazy<Dictionary<string, EntryItem>> _eventEvents;
        private readonly AsyncLazy<Dictionary<string, EntryItem>> _eventCategories;

        private readonly AsyncLazy<Dictionary<string, EntryItem>> _territoryEvents;
        private readonly AsyncLazy<Dictionary<string, EntryItem>> _territoryReasons;

        private readonly AsyncLazy<Dictionary<string, EntryItem>> _segmentEvents;

        private readonly AsyncLazy<Dictionary<string, EntryItem>> _monitoringEvents;

        public WellKnownEntriesCache(IInformerClient client, CultureInfo culture, ILogger<WellKnownEntriesCache> logger)
        {
            _client = client;
            Culture = culture;
            _logger = logger;

            _deviceVendors = new AsyncLazy<Dictionary<string, Vendor>>(async () =>
                await EntryFactory<string, Vendor>("device/vendors", (item) => item.Name));

            _deviceCategories = new AsyncLazy<Dictionary<string, EntryItem>>(async () =>
                await EntryFactory<string, EntryItem>("categories/device", (item) => item.Name));

            _deviceModels = new AsyncLazy<Dictionary<(string vendor, string model), Model>>(async () =>
                await EntryFactory<(string vendor, string model), Model>("device/models", (item) => (item.Vendor, item.Name), async (item) =>
                {
                    // Awaits the vendor catalog here; a vendor name with no match leaves
                    // VendorItem null.
                    item.VendorItem = (await _deviceVendors).GetValueOrDefault(item.Vendor);
                    var categories = await _deviceCategories;
                    // A category name missing from the device category catalog gives null from
                    // GetValueOrDefault, and ExceptNull is applied before the list is built.
                    item.CategoryItems = item.Categories.Select((categoryName) => categories.GetValueOrDefault(categoryName)).ExceptNull().ToList();
                }));

            _deviceLogicalTypes = new AsyncLazy<Dictionary<string, LogicalDeviceType>>(async () =>
                await EntryFactory<string, LogicalDeviceType>("device/logical/types", (item) => item.Name));

            _eventCategories = new AsyncLazy<Dictionary<string, EntryItem>>(async () =>
                await EntryFactory<string, EntryItem>("categories/event", (item) => item.Name));

            _eventEvents = new AsyncLazy<Dictionary<string, EntryItem>>(async () =>
                await EntryFactory<string, EntryItem>("event/events", (item) => item.Name, async (item) =>
                {
                    var categories = await _eventCategories;
                    item.CategoryItems = item.Categories.Select((categoryName) => categories.GetValueOrDefault(categoryName)).ExceptNull().ToList();
                }));

            _territoryEvents = new AsyncLazy<Dictionary<string, EntryItem>>(async () =>
                await EntryFactory<string, EntryItem>("territory/events", (item) => item.Name));

            _territoryReasons = new AsyncLazy<Dictionary<string, EntryItem>>(async () =>
                await EntryFactory<string, EntryItem>("territory/reasons", (item) => item.Name));

            _segmentEvents = new AsyncLazy<Dictionary<string, EntryItem>>(async () =>
                await EntryFactory<string, EntryItem>("segment/events", (item) => item.Name));

            _monitoringEvents = new AsyncLazy<Dictionary<string, EntryItem>>(async () =>
                await EntryFactory<string, EntryItem>("monitoring/events", (item) => item.Name));

        }


        /// <summary>
        /// Locale sent with each EntryFactory request, so every culture gets its own copy of the
        /// catalogs.
        /// </summary>
        public CultureInfo Culture { get; }


        /// <summary>
        /// Fetches the entry named entryName in Culture, parses its Data as a JSON array of TItem
        /// and builds a dictionary with keySelector. It then runs enrichItem on each value in turn,
        /// awaiting each one before the next. Any exception along the way is logged and turns the
        /// whole result into null rather than a partial dictionary. This includes ToDictionary
        /// throwing on a duplicate or null key, and an enrichItem that throws.
        /// </summary>
        private async Task<Dictionary<TKey, TItem>> EntryFactory<TKey, TItem>(string entryName, Func<TItem, TKey> keySelector, Func<TItem, Task> enrichItem = default)
        {
            try
            {
                var entry = await _client.EntryGet(entryName, Culture).Unwrap();

                var result = entry.Data.FromJson<List<TItem>>().ToDictionary(keySelector);

                if (enrichItem.IsNotNull())
                {
                    foreach (var item in result.Values)
                        await enrichItem(item);
                }

                return result;
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "exception getting {entryName}", entryName);
                // This is null, the default for Dictionary, so the getters for this catalog return
                // null.
                return default;
            }
        }


        public async Task<IReadOnlyDictionary<string, Vendor>> DeviceVendorsGet()
        {
            return await _deviceVendors;
        }
        public async Task<Vendor> DeviceVendorGet(string vendor)
        {
            var vendors = await DeviceVendorsGet();

            // A null vendor map (failed load) and a missing name both give null; vendor itself
            // must not be null, because Dictionary.TryGetValue throws on a null key.
            return vendors != null && vendors.TryGetValue(vendor, out var vendorInformation) ? vendorInformation : default;
        }

        public async Task<IReadOnlyDictionary<string, EntryItem>> DeviceCategoriesGet()
        {
            return await _deviceCategories;
        }

        public async Task<IReadOnlyDictionary<(string vendor, string model), Model>> DeviceModelsGet()
        {
            return await _deviceModels;
        }
        public async Task<Model> DeviceModelGet(string vendor, string model)
        {
            var models = await DeviceModelsGet();

            // Either component may be null because the key is a tuple; a failed load or a missing
            // pair returns null.
            return models != null && models.TryGetValue((vendor, model), out var modelInformation) ? modelInformation : default;
        }
        /// <summary>
        /// Vendor and Model are looked up independently, so either can be null while the other is
        /// set, for example when a model is catalogued but its vendor is not.
        /// </summary>
        public async Task<DeviceInformation> DeviceInformationGet(DeviceSignature signature)
        {
            var result = new DeviceInformation()
            {
                Signature = signature,
                Vendor =await DeviceVendorGet(signature.Vendor),
                Model = await DeviceModelGet(signature.Vendor, signature.Model)
            };

            return result;
        }
        public async Task<ModelComposition> ModelCompositionGet(DeviceSignature signature)
        {
            // Not cached and sent without a culture, so each call makes a fresh request for the
            // composition keyed by the signature's ModelSignature.
            var entry = await _client.EntryGet($"device/composition/{signature.ModelSignature}").Unwrap();

            // When entry is null, null is returned.
            return entry?.Data.FromJson<ModelComposition>();
        }
       

        public async Task<IReadOnlyDictionary<string, LogicalDeviceType>> DeviceLogicalTypesGet()
        {
            return await _deviceLogicalTypes;
        }


        public async Task<IReadOnlyDictionary<string, EntryItem>> EventEventsGet()
        {
            return await _eventEvents;
        }

        public async Task<IReadOnlyDictionary<string, EntryItem>> EventCategoriesGet()
        {
            return await _eventCategories;
        }

        public async Task<IReadOnlyDictionary<string, EntryItem>> TerritoryEventsGet()
        {
            return await _territoryEvents;
        }

        public async Task<IReadOnlyDictionary<string, EntryItem>> TerritoryReasonsGet()
        {
            return await _territoryReasons;
        }

        public async Task<IReadOnlyDictionary<string, EntryItem>> SegmentEventsGet()
        {
            return await _segmentEvents;
        }

        public async Task<IReadOnlyDictionary<string, EntryItem>> MonitoringEventsGet()
        {
            return await _monitoringEvents;
        }
    }
}
