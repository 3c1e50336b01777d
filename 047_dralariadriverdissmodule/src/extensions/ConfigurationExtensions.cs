/*
 * Turns a DISS configuration response into a tree of InternalUnit nodes, nested site → building →
 * floor → leaf units, secured units and alarm points. Each level calls the next level's
 * ToInternalUnit overload, so the whole tree is built in one call on the root response. Every node
 * stores its own name under the ID key of its settings dictionary, so the DISS name serves as both
 * display name and identifier.
 */
using dralaria.driver.diss.module.consts;
using dralaria.driver.diss.module.models;
using dralaria.driver.diss.module.models.repsonses;

namespace dralaria.driver.diss.module.extensions;

/// <summary>
///     Extension methods for converting DISS configuration responses to internal models.
/// </summary>
internal static class ConfigurationExtensions
{
    internal static IReadOnlyCollection<InternalUnit> ToInternalUnit(this RootResponse rootResponse)
    {
        // Only a Result of 0 is accepted; any other value throws with the response's error message
        // before any site is read, so callers never get a partial tree.
        if (rootResponse.Result != 0)
        {
            throw new InvalidOperationException($"API error: {rootResponse.ErrorMsg}");
        }

        // ToList builds the tree eagerly, so every nested conversion runs here rather than when
        // the caller enumerates.
        return rootResponse.Sites.Select(s => s.ToInternalUnit()).ToList();
    }

    internal static InternalUnit ToInternalUnit(this Site site)
    {
        var settings = new Dictionary<string, object>
        {
            [DriverProperties.ID] = site.SiteName
        };

        var buildings = site.Buildings.Select(b => b.ToInternalUnit()).ToList();

        return new InternalUnit(
            site.SiteName,
            DriverTypes.SITE,
            settings,
            buildings);
    }

    internal static InternalUnit ToInternalUnit(this Building building)
    {
        var settings = new Dictionary<string, object>
        {
            [DriverProperties.ID] = building.BuildingName
        };

        var floors = building.Floors.Select(f => f.ToInternalUnit()).ToList();

        return new InternalUnit(
            building.BuildingName,
            DriverTypes.BUILDING,
            settings,
            floors);
    }

    internal static InternalUnit ToInternalUnit(this Floor floor)
    {
        var settings = new Dictionary<string, object>
        {
            [DriverProperties.ID] = floor.FloorName
        };

        // Leaf nodes use the raw string as both name and ID and have an empty child array.
        var units = floor.Units.Select(u => new InternalUnit(
            u,
            DriverTypes.UNIT,
            new Dictionary<string, object> { [DriverProperties.ID] = u },
            Array.Empty<InternalUnit>())).ToList();

        var securedUnits = floor.SecuredUnits.Select(su => new InternalUnit(
            su,
            DriverTypes.SECURED_UNIT,
            new Dictionary<string, object> { [DriverProperties.ID] = su },
            Array.Empty<InternalUnit>())).ToList();

        var alarmPoints = floor.Alarmpoints.Select(ap => new InternalUnit(
            ap,
            DriverTypes.ALARM_POINT,
            new Dictionary<string, object> { [DriverProperties.ID] = ap },
            Array.Empty<InternalUnit>())).ToList();

        // Children are ordered units, then secured units, then alarm points; a string that appears
        // in two lists becomes two nodes with the same ID.
        var allChildren = units.Concat(securedUnits).Concat(alarmPoints).ToList();

        return new InternalUnit(
            floor.FloorName,
            DriverTypes.FLOOR,
            settings,
            allChildren);
    }
}
