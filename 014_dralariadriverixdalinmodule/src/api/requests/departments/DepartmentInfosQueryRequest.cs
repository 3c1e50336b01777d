namespace dralaria.driver.ixdalin.module.api.requests.departments;

/// <summary>
/// Request to query department information.
/// </summary>
public record DepartmentInfosQueryRequest : BaseRequest
{
    /// <summary>
    /// Instantiates <see cref="DepartmentInfosQueryRequest"/>.
    /// </summary>
    /// <param name="token">Authorization token.</param>
    public DepartmentInfosQueryRequest(string token) : base(token)
    {
    }

    /// <inheritdoc/>
    public override string Url => "/Api/Department/QueryDepartmentinfos";

    /// <summary>
    /// One or more department IDs.
    /// </summary>
    public int[]? DepartmentID { get; set; }
}
