/*
 * String names of the well-known catalog entries, written as slash-separated paths in the shape of
 * MQTT topic levels.
 */
namespace Brivimex.Service.Informer.Client.WellKnown
{
    public static class WellKnownEntryName
    {
        /// <summary>
        /// Category lists put "categories" first, as in "categories/device", while the other lists
        /// start with their domain.
        /// </summary>
        public const string DeviceVendors = "device/vendors";
        public const string DeviceCategories = "categories/device";

        public const string DeviceModels = "device/models";

        public const string DeviceLogicalTypes = "device/logical/types";

        public const string DeviceComposition = "device/composition";



        public const string EventEvents = "event/events";

        public const string  EventCategories = "categories/event";



        /// <summary>
        /// The value is "territory/events" even though the constant name repeats "Event".
        /// </summary>
        public const string TerritoryEventEvents = "territory/events";
        public const string TerritoryReasons = "territory/reasons";



        public const string SegmentEvents = "segment/events";



        public const string MonitoringEvents = "monitoring/events";
    }
}
