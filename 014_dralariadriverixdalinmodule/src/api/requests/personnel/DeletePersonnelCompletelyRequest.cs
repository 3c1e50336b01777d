namespace dralaria.driver.ixdalin.module.api.requests.personnel;

/// <summary>
/// Delete completely personnel request object
/// </summary>
/// <param name="token">Authorization token</param>
/// <param name="personnelId">Delete target personnel id</param>
public record DeletePersonnelCompletelyRequest : DeletePersonnelRequest
{
    /// <summary>
    /// Adds no fields and carries the inherited PersonnelID. Only the endpoint differs from
    /// DeletePersonnelRequest.
    /// </summary>
    public DeletePersonnelCompletelyRequest(string token, int personnelId) : base(token, personnelId)
    {
    }

    /// <summary>
    /// Api request URL to the controller unit
    /// </summary>
    public override string Url => "/Api/Personnel/DeletetePersonnelInfoCompletely";
}
