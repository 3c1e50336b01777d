namespace dralaria.driver.ixdalin.module.api.requests.personnel;

/// <summary>
/// Information query request object
/// </summary>
/// <param name="token">Authorization token</param>
/// <param name="personnelId">Personnel id</param>
public record InformationQueryRequest : BaseRequest
{
    /// <summary>
    /// Uses the same endpoint as QueryPersonnelInfoRequest, but identifies the person by id instead
    /// of by encode number.
    /// </summary>
    public InformationQueryRequest(string token, int personnelId) : base(token)
    {
        PersonnelID = personnelId;
    }

    /// <summary>
    /// Personnel id
    /// </summary>
    public int PersonnelID { get; set; }

    /// <summary>
    /// Api request URL to the controller unit
    /// </summary>
    public override string Url => "/Api/Personnel/QueryPersonnelInfo";
}
