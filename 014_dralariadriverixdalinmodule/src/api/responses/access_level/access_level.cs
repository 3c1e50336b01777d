/*
 * Models the reply to an access level query. It holds a list of entries, and each entry pairs one
 * AccessLevel with its AccessLevelItem array.
 */
using dralaria.driver.ixdalin.module.api.requests.access_level;

namespace dralaria.driver.ixdalin.module.api.responses.access_level;

[System.Serializable]
public record AccessLevelInfosQueryResponse : BaseResponse
{
    public AccessLevelInfo[] AccessLevelInfos { get; set; }

    public AccessLevelInfosQueryResponse()
    {
        // Starts as an empty array, so an entry-less reply reads as empty rather than null.
        AccessLevelInfos = new AccessLevelInfo[0];
    }
}

public record AccessLevelInfo()
{
    public AccessLevel AccessLevel { get; set; } = new AccessLevel();

    /// <summary>
    /// Has no initializer, so unlike AccessLevelInfos it stays null until it is assigned.
    /// </summary>
    public AccessLevelItem[] AccessLevelItems { get; set; }
}
