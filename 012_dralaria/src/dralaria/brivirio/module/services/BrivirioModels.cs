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
        Number: -1,
        Name: string.Empty,
        AccessPoints: Array.Empty<AccessPoint>(),
        ExtendedParams: new Dictionary<string, string>()
    );

    public static Level Nowhere => new(
        Number: -2,
        Name: string.Empty,
        AccessPoints: Array.Empty<AccessPoint>(),
        ExtendedParams: new Dictionary<string, string>()
    );
}

public record struct Card(
    string Code,
    string Facility
);
