using dralaria.driver.ixdalin.module.api.responses;

namespace dralaria.driver.ixdalin.module.api.requests.access_level;

/// <summary>
/// The factory below always sets DeviceID, though the type allows it to be left null.
/// </summary>
public record UpdateLevelItem
{
    /// <summary>
    /// The DeviceID of access point for a single item
    /// </summary>
    public int? DeviceID { get; set; }
}

public record DeleteAccessLevelRequest : BaseRequest
{
    public DeleteAccessLevelRequest(string token, int levelId) : base(token)
    {
        LevelID = levelId;
    }

    public override string Url => "/Api/AccessLevel/DeleteAccessLevel";

    /// <summary>
    /// ID of an access level to be deleted
    /// </summary>
    public int LevelID { get; set; }
}

/// <summary>
/// Update an existing access level by redefining a set of access points and a list of credentials to which this level is applied.
/// </summary>
public record UpdateAccessLevelRequest : AddAccessLevelRequest
{
    public UpdateAccessLevelRequest(string token, int levelID) : base(token)
    {
        LevelID = levelID;
    }

    public int LevelID { get; set; }

    public override string Url => "/Api/AccessLevel/UpdateAccessLevel";

    /// <summary>
    /// Builds one item per device ID in array order; duplicates are kept, an empty array gives an
    /// empty item list, and a null array throws.
    /// </summary>
    public static UpdateAccessLevelRequest CreateEverywhereAccessLevel(int accessLevelID, string token, int[] devIDs)
    {
        // Every level built here gets this same fixed name, whatever its ID.
        var request = new UpdateAccessLevelRequest(token, accessLevelID)
        {
            LevelName = "IXRAREN_everywhere"
        };

        var levelItems = new UpdateLevelItem[devIDs.Length];

        for (var i = 0; i < devIDs.Length; i++)
        {
            levelItems[i] = new UpdateLevelItem()
            {
                DeviceID = devIDs[i]
            };
        }

        request.UpdateLevelItems = levelItems;

        return request;
    }
}
