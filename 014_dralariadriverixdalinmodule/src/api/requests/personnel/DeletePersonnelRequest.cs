namespace dralaria.driver.ixdalin.module.api.requests.personnel;

/// <summary>
/// Delete personnel int the controller unit request object
/// </summary>
/// <param name="token">Authorization token</param>
/// <param name="personnelId">Personnel id</param>
public record DeletePersonnelRequest : BaseRequest
{
    /// <summary>
    /// The id is the only field besides the token. DeletePersonnelCompletelyRequest reuses it and
    /// overrides just the URL.
    /// </summary>
    public DeletePersonnelRequest(string token, int personnelId) : base(token)
    {
        PersonnelID = personnelId;
    }

    /// <summary>
    /// Api request URL to the controller unit
    /// </summary>
    public override string Url => "/Api/Personnel/DletetePersonnelInfo";

    /// <summary>
    /// Personnel id
    /// </summary>
    public int PersonnelID { get; set; } = 0;
}
