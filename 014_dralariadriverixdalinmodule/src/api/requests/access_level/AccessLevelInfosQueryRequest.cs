/*
 * Carries the token to BaseRequest and names the access-level query path through its Url override.
 */
namespace dralaria.driver.ixdalin.module.api.requests.access_level;

public record AccessLevelInfosQueryRequest : BaseRequest {
    public override string Url => "/Api/AccessLevel/QueryAccessLevels";

    public AccessLevelInfosQueryRequest(string token) : base(token) { }

    /// <summary>
    /// Arrays and strings default to empty, so none of these start as null.
    /// </summary>
    public int[] LevelID { get; set; } = [];
    public string LevelName { get; set; } = string.Empty;
    public string Describe { get; set; } = string.Empty;
    public UpdateLevelItem[] UpdateLevelItems { get; set; } = [];
}
