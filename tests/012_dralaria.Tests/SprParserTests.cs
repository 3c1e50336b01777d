/*
 * Tests SprParser on a configuration message built in memory. Load puts each list's records
 * together with Rec between records and Item between fields, writes the key<value> pairs to a
 * temporary file and reads the text back into a Msg. The first test parses users, departments,
 * access levels and time zones, then checks card lookup, CheckAccessState and the shared instance
 * from SprParser.Get(). The second shows that a short user line throws after the levels and the
 * earlier users have been kept.
 */
using dralaria.brivirio.module.services;
using DRAREREX.Misc;
using Microsoft.Extensions.Logging.Abstractions;

namespace dralaria.driver.adapter.tests;

/// <summary>
/// The SPR parser on a configuration the test writes to a file in the message's parameter form,
/// with the extended fields of the shipped iv/dralaria.person.axcnfg.
/// </summary>
public class SprParserTests
{
    /// <summary>
    /// Rec separates records within a list and Item separates fields within a record; none of the
    /// field values here contain either character.
    /// </summary>
    const char Rec = '\x01', Item = '\x02';

    static string Line(params string[] fields) => string.Join(Item, fields);

    /// <summary>
    /// Each list's count entries give its base and extended field numbers. For accounts, 14 base
    /// plus 5 extended is the 19 fields User produces. For departments, 5 plus 2 is the 7 fields of
    /// its line.
    /// </summary>
    static Msg Load(params string[] users)
    {
        var spr = new Dictionary<string, string>
        {
            ["accounts"] = string.Join(Rec, users),
            ["accounts_params_count"] = "14", ["accounts_ex_params_count"] = "5",
            ["departments"] = Line("2", "owner", "0", "Sales", "1", "dep-ext", "src"),
            ["departments_params_count"] = "5", ["departments_ex_params_count"] = "2",
            ["access_levels"] = Line("1", "Main", "{LEVEL}", "", "", "READER", "r1", "*", "1", "0", "0", "READER", "r2", "3", "0", "0", "0")
                + Rec + Line("4", "Closed", "", "", "", "READER", "r1", "-", "0", "0", "0"),
            ["access_levels_ex_params_count"] = "4",
            ["time_zones"] = Line("3", "Always on", "", "", "00:00:00", "23:59:59", "127"),
            ["time_zones_ex_params_count"] = "2",
        };
        var file = Path.GetTempFileName();
        File.WriteAllText(file, string.Join(",", spr.Select(p => $"{p.Key}<{p.Value}>")));
        // The finally removes the temporary file even when the Msg constructor throws.
        try { return new Msg(File.ReadAllText(file)); }
        finally { File.Delete(file); }
    }

    /// <summary>
    /// Gives 19 fields, 14 base and 5 extended. The third and fourth fields are the pair
    /// GetUserByCard takes, the eleventh is the level list and the thirteenth is the parent
    /// department. The first extended field is read as "surname".
    /// </summary>
    static string User(string id, string levels, string card) =>
        Line(id, "Ivanov", "12", card, "", "01.01.2020", "", "0", "0", "", levels, "", "2", "", "Ivan", "Petrovich", "{USER}", "", "");

    [Fact]
    public void Users_departments_levels_and_timezones_are_parsed_and_grant_access()
    {
        var spr = new SprParser(NullLogger<SprParser>.Instance);
        spr.ParseSPRConfig(Load(User("10", "1", "3456"), User("11", "4", "777")));

        var user = spr.IntellectUsers["10"];
        Assert.Equal(("Ivanov", "2", "Ivan", 1), (user.Name, user.ParentId, user.ExtendedParams["surname"], Assert.Single(user.LevelList)));
        Assert.Same(user, spr.GetUserByCard("12", "3456"));
        // The user carries its own level list, so it does not take levels from its department.
        Assert.False(user.LevelsInherited);
        Assert.Equal("1", spr.IntellectDepartments[2].LevelId);
        Assert.Equal(("Main", 2), (spr.IntellectLevels[1].Name, spr.IntellectLevels[1].AccessPoints.Count));
        Assert.True(spr.IntellectTimeZones[3].IsActive);

        Assert.Equal(AccessState.AccessAllowed, spr.CheckAccessState(user, "r1", "READER"));
        Assert.Equal(AccessState.AccessAllowed, spr.CheckAccessState(user, "r2", "READER"));
        // Reader r9 appears in no level of this user, so the answer is WrongLevel and not
        // AccessAllowed.
        Assert.Equal(AccessState.WrongLevel, spr.CheckAccessState(user, "r9", "READER"));
        // User 11 holds level 4, which also names r1 yet is refused, so naming a reader in a level
        // is not enough to grant it.
        Assert.Equal(AccessState.WrongLevel, spr.CheckAccessState(spr.IntellectUsers["11"], "r1", "READER"));
        // The copy made by with differs only in IsBlocked, and the same reader that was allowed
        // now gives UserBlocked.
        Assert.Equal(AccessState.UserBlocked, spr.CheckAccessState(user with { IsBlocked = true }, "r1", "READER"));

        // The run modules parse into SprParser.Get() and read through later calls of it.
        var shared = new Msg($"time_zones<{Line("3", "Always on", "00:00:00", "23:59:59", "127")}>,time_zones_ex_params_count<0>");
        SprParser.Get().ParseSPRConfig(shared);
        Assert.True(SprParser.Get().IntellectTimeZones[3].IsActive);
    }

    [Fact]
    public void A_malformed_user_line_stops_the_load_after_the_other_lists()
    {
        var spr = new SprParser(NullLogger<SprParser>.Instance);
        // Assert.Throws matches the exact type, so the parser throws a plain Exception for a
        // 2-field line where 19 are expected.
        var error = Assert.Throws<Exception>(() => spr.ParseSPRConfig(Load(User("10", "1", "3456"), Line("11", "Short"))));
        Assert.Equal("User parse has error, params length wrong", error.Message);
        // The levels list was parsed before the users, so level 1 survives the failure.
        Assert.Single(spr.IntellectLevels.Values, l => l.Number == 1);
        // User 10 came before the malformed line and stays loaded.
        Assert.Single(spr.IntellectUsers);
    }
}
