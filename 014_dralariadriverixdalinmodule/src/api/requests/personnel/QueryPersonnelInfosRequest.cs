namespace dralaria.driver.ixdalin.module.api.requests.personnel;

/// <summary>
/// Query personnel infos request object
/// </summary>
/// <param name="token">Authorization token</param>
public record QueryPersonnelInfosRequest : BaseRequest
{
    /// <summary>
    /// PersonnelID and State stay null until set, and Page and PageMaxNum default to zero, so
    /// callers must set the filters and paging explicitly.
    /// </summary>
    public QueryPersonnelInfosRequest(string token) : base(token)
    {
    }

    /// <summary>
    /// Personnel ids
    /// </summary>
    public int[] PersonnelID { get; set; } = null!;

    /// <summary>
    /// Personnel state
    /// </summary>
    public int[] State { get; set; } = null!;

    /// <summary>
    /// Page count number
    /// </summary>
    public int Page { get; set; }

    /// <summary>
    /// Page total item
    /// </summary>
    public int PageMaxNum { get; set; }

    /// <summary>
    /// Api request URL to the controller unit
    /// </summary>
    public override string Url => "/Api/Personnel/QueryPersonnelInfos";
}
