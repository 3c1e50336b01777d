/*
 * Holds the whole configuration payload as one immutable value that System.Text.Json can read and
 * write. Each positional parameter maps to a camelCase JSON key through its property attribute.
 * Nested sections are separate model types, and collections are read-only lists. SkdZones reuses
 * the GuardZone shape, and Codes, Doors, CatalogueGKDoors, GkCardTemplates and CatalogueKDDoors
 * are typed as object, so System.Text.Json deserializes their entries as JsonElement instead of
 * binding them to a model.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_global.module.models
{
    /// <summary>
    /// The property: target places JsonPropertyName on the generated init-only properties, not on
    /// the constructor parameters. System.Text.Json then deserializes through the constructor by
    /// matching each parameter to the property of the same name. Record equality compares the lists
    /// by reference, so two instances with equal contents in separate lists are not equal. An
    /// absent key leaves that parameter at its default, for example null for a list or 0 for a
    /// pause.
    /// </summary>
    public record ConfigurationResponce
    (
        [property: JsonPropertyName("rootDevice")]
        RootDevice RootDevice,
        [property: JsonPropertyName("zones")]
        IReadOnlyList<Zone> Zones,
        [property: JsonPropertyName("directions")]
        IReadOnlyList<Direction> Directions,
        [property: JsonPropertyName("pumpStations")]
        IReadOnlyList<PumpStation> PumpStations,
        [property: JsonPropertyName("mpTs")]
        IReadOnlyList<MpT> MpTs,
        [property: JsonPropertyName("delays")]
        IReadOnlyList<Delay> Delays,
        [property: JsonPropertyName("codes")]
        IReadOnlyList<object> Codes,
        [property: JsonPropertyName("cards")]
        IReadOnlyList<Card> Cards,
        [property: JsonPropertyName("guardZones")]
        IReadOnlyList<GuardZone> GuardZones,
        [property: JsonPropertyName("doors")]
        IReadOnlyList<object> Doors,
        [property: JsonPropertyName("catalogueGKDoors")]
        IReadOnlyList<object> CatalogueGKDoors,
        [property: JsonPropertyName("gkDoorsCatalogueStructure")]
        GkDoorsCatalogueStructure GkDoorsCatalogueStructure,
        [property: JsonPropertyName("skdZones")]
        IReadOnlyList<GuardZone> SkdZones,
        [property: JsonPropertyName("parameterTemplates")]
        IReadOnlyList<ParameterTemplate> ParameterTemplates,
        [property: JsonPropertyName("gkNameGenerationType")]
        int GkNameGenerationType,
        [property: JsonPropertyName("writingMethodType")]
        int WritingMethodType,
        [property: JsonPropertyName("ignoreFirstKauInRSGK")]
        bool IgnoreFirstKauInRSGK,
        [property: JsonPropertyName("ignoreCheckingKau")]
        bool IgnoreCheckingKau,
        [property: JsonPropertyName("gkSchedulesPause")]
        int GkSchedulesPause,
        [property: JsonPropertyName("checkAndRewritePause")]
        int CheckAndRewritePause,
        [property: JsonPropertyName("kdLostPause")]
        int KdLostPause,
        [property: JsonPropertyName("eraseKDPause")]
        int EraseKDPause,
        [property: JsonPropertyName("bmpPause")]
        int BmpPause,
        [property: JsonPropertyName("isGKLoggerEnabled")]
        bool IsGKLoggerEnabled,
        [property: JsonPropertyName("maxSizeFileLogsMb")]
        int MaxSizeFileLogsMb,
        [property: JsonPropertyName("maxSizeFolderLogsMb")]
        int MaxSizeFolderLogsMb,
        [property: JsonPropertyName("opcSettings")]
        OpcSettings OpcSettings,
        [property: JsonPropertyName("guardZonesColorSettings")]
        GuardZonesColorSettings GuardZonesColorSettings,
        [property: JsonPropertyName("gkCardTemplates")]
        IReadOnlyList<object> GkCardTemplates,
        [property: JsonPropertyName("catalogueKDDoors")]
        IReadOnlyList<object> CatalogueKDDoors,
        [property: JsonPropertyName("kdDoorsCatalogueStructure")]
        KdDoorsCatalogueStructure KdDoorsCatalogueStructure,
        [property: JsonPropertyName("version")]
        Version Version
    );
}
