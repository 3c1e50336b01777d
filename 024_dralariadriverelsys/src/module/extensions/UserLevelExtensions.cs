/*
 * Classifies a person's access levels as always, never or a list of specific level uids.
 */
using dralaria.boilerplate.data.model;

namespace dralaria.driver.elsys.module.extensions;

public static class UserLevelExtensions
{
    public static bool IsAlwaysLevel(this Person p) => p.AccessData.Levels.Any(l => l.Uid == Level.Everywhere.Uid);
    /// <summary>
    /// A person with no levels at all also counts as never, because Any over an empty list is
    /// false.
    /// </summary>
    public static bool IsNeverLevel(this Person p) => p.IsAlwaysLevel() is false && 
                                                      !p.AccessData.Levels.Any(l => l.Uid != Level.Nowhere.Uid);

    public static IEnumerable<string> ActiveLevelUids(this Person p) => p.AccessData.Levels
        .Where(l => l.Uid != Level.Nowhere.Uid && l.Uid != Level.Everywhere.Uid)
        .Select(l => l.Uid);
}
