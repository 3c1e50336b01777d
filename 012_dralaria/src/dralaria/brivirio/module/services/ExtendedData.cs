/*
 * Reads a JSON device description from a file under the application directory and builds, for each
 * of four internal types, a table of the matching unit's properties keyed by position. GetSettings
 * drives this, calling extract once per type, which in turn searches the unit tree with get.
 */
namespace dralaria.brivirio.module.services;

using System.Text.Json;
using dralaria.primitives.dto.meta;

internal record ExtendedData(
    Dictionary<int, Param> DeprtmentData,
    Dictionary<int, Param> PersonData,
    Dictionary<int, Param> LevelData,
    Dictionary<int, Param> TimezoneData
);

internal static class PersonConfig
{
    internal static string ConfigPath
    {
        get => Path.Combine(AppContext.BaseDirectory, "iv", "dralaria.person.axcnfg");
    }

    /// <summary>
    /// Depth-first search that checks a unit before its children and returns the first match in
    /// child order, or null when none matches.
    /// </summary>
    private static Unit? get(Unit unit, string internalType)
    {
        return unit.InternalType == internalType
            ? unit
            : unit.Units.Select(x => get(x, internalType)).FirstOrDefault(x => x != null);
    }

    /// <summary>
    /// Keys are zero-based property positions, so three properties give keys 0, 1 and 2.
    /// </summary>
    internal static Dictionary<int, Param> extract(string internalType, Unit unit)
    {
        Unit? dep = get(unit, internalType);
        if (dep == null)
        {
            throw new ArgumentException("The internal type is not existed: " + internalType);
        }

        var extData = new Dictionary<int, Param>();
        for (var i = 0; i < dep.Properties.Length; i++)
        {
            extData[i] = dep.Properties[i];
        }

        return extData;
    }

    /// <summary>
    /// Maps each string to its index in the array.
    /// </summary>
    internal static Dictionary<int, string> extract(string[] strings)
    {
        return new Dictionary<int, string>(strings.Select((x, i) => KeyValuePair.Create(i, x)));
    }

    internal static ExtendedData GetSettings()
    {
        var config = File.ReadAllText(ConfigPath);
        var metaDevice = JsonSerializer.Deserialize<MetaDevice>(config);
        if (metaDevice == null)
        {
            throw new Exception("Meta data is not found");
        }
        // Any of the four types missing from the tree makes extract throw, so no partial settings
        // are returned.
        return new ExtendedData(
            extract("DEPARTMENT", metaDevice.Root),
            extract("PERSON", metaDevice.Root),
            extract("LEVEL", metaDevice.Root),
            extract("TIME_ZONE", metaDevice.Root)
        );
    }
}
