namespace dralaria.driver.ixdalin.module.api.requests.personnel;

/// <summary>
/// Query personnel image data request object
/// </summary>
/// <param name="token">Authorization token</param>
/// <param name="personnelId">Personnel id</param>
public record QueryPersonnelImageDataRequest : BaseRequest
{
    /// <summary>
    /// The id is stored as given with no range check, so zero or a negative id reaches the
    /// controller unchanged.
    /// </summary>
    public QueryPersonnelImageDataRequest(string token, int personnelId) : base(token)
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
    public override string Url => "/Api/Personnel/QueryPersonnelImageData";
}
