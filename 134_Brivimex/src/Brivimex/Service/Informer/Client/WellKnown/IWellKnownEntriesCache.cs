/*
 * Declares asynchronous access to the well-known catalog entries for one culture, given by
 * Culture. Each lookup list comes back as a read-only dictionary keyed by entry name. Device
 * models are keyed by a (vendor, model) pair, and single vendor or model getters take the same
 * keys.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace Brivimex.Service.Informer.Client.WellKnown
{
    /// <summary>
    /// List of main entries required to work
    /// </summary>
    public interface IWellKnownEntriesCache
    {
        /// <summary>
        /// The culture the returned entries are localized for; IWellKnownEntriesList hands out one
        /// cache per culture through its indexer.
        /// </summary>
        CultureInfo Culture { get; }

        Task<IReadOnlyDictionary<string, Informer.WellKnown.Device.Vendor>> DeviceVendorsGet();

        Task<Informer.WellKnown.Device.Vendor> DeviceVendorGet(string vendor);

        Task<IReadOnlyDictionary<string, EntryItem>> DeviceCategoriesGet();

        /// <summary>
        /// The tuple key means two vendors can each have a model with the same name without
        /// clashing.
        /// </summary>
        Task<IReadOnlyDictionary<(string vendor, string model), Informer.WellKnown.Device.Model>> DeviceModelsGet();

        Task<Informer.WellKnown.Device.Model> DeviceModelGet(string vendor, string model);

        /// <summary>
        /// Looked up by a whole DeviceSignature rather than by separate vendor and model strings.
        /// </summary>
        Task<Informer.WellKnown.Device.DeviceInformation> DeviceInformationGet(DeviceSignature signature);

        Task<Informer.WellKnown.Device.Composition.ModelComposition> ModelCompositionGet(DeviceSignature signature);

        Task<IReadOnlyDictionary<string, Informer.WellKnown.Device.Logical.LogicalDeviceType>> DeviceLogicalTypesGet();

        Task<IReadOnlyDictionary<string, EntryItem>> EventEventsGet();

        Task<IReadOnlyDictionary<string, EntryItem>> EventCategoriesGet();

        Task<IReadOnlyDictionary<string, EntryItem>> TerritoryEventsGet();

        Task<IReadOnlyDictionary<string, EntryItem>> TerritoryReasonsGet();


        Task<IReadOnlyDictionary<string, EntryItem>> SegmentEventsGet();

        Task<IReadOnlyDictionary<string, EntryItem>> MonitoringEventsGet();
    }
}
