namespace dralaria.driver.ixdalin.module.api.requests.personnel;

/// <summary>
/// Update personnel request object
/// </summary>
/// <param name="token">Authorization token</param>
/// <param name="personnelId">Update target personnel id</param>
public record UpdatePersonnelRequest : AddPersonnelRequest
{
    /// <summary>
    /// Inherits every AddPersonnelRequest field and its default and adds only the target id, so
    /// fields left unset are sent with the Add defaults.
    /// </summary>
    public UpdatePersonnelRequest(string token, int personnelId) : base(token)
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
    public override string Url => "/Api/Personnel/UpdatePersonnelInfo";
}
