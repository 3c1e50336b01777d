namespace dralaria.brivirio.module.services;

public record Department(
    int Id,
    string Name,
    int Type,
    string OwnerId,
    string LevelId,
    IReadOnlyDictionary<string, string> ExtendedParams
);

public record AccessPoint(
    string Id,
    string Type,
    int TimeZone,
    bool Arm,
    bool Disarm,
    bool NotDownload
);

public record Level(
    int Number,
    string Name,
    IReadOnlyList<AccessPoint> AccessPoints,
    IReadOnlyDictionary<string, string> ExtendedParams
)
{
    /// <summary>
    /// A new instance is built on each access, so callers never share the dictionary.
    /// </summary>
    public static Level Everywhere => new(
        Number: SprParser.ALWAYS,
        Name: string.Empty,
        AccessPoints: Array.Empty<AccessPoint>(),
        ExtendedParams: new Dictionary<string, string>()
    );

    public static Level Nowhere => new(
        Number: SprParser.NEVER,
        Name: string.Empty,
        AccessPoints: Array.Empty<AccessPoint>(),
        ExtendedParams: new Dictionary<string, string>()
    );
}

public record struct Card(
    string Code,
    string Facility
);

public record User(
    string Id,
    string Name,
    string ParentId,
    bool IsApb,
    bool IsBlocked,
    string PinCode,
    string AreaID,
    DateTime? Begin,
    DateTime? Expired,
    IReadOnlyList<Card> Cards,
    IReadOnlyList<LevelLink> AllLevelList,
    IReadOnlyDictionary<string, string> ExtendedParams,
    bool LevelsInherited
)
{
    /// <summary>
    /// Ids of every level the user holds, own and department ones.
    /// </summary>
    public IReadOnlyList<int> LevelList => AllLevelList.Select(l => l.Id).ToArray();
}

/// <summary>
/// Weekly interval: Day holds one bit per weekday (bit 0 Monday).
/// </summary>
public record Interval(int Day, DateTime EndTime, DateTime BeginTime);

/// <summary>
/// Shift interval repeated every Period days from StartDate (Period 0: that day only).
/// </summary>
public record ShiftworkInterval(int Period, bool SkipHolidays, DateTime StartDate, DateTime EndDateTime, DateTime BeginDateTime);
