namespace dralaria.driver.ixdalin.module.api.requests.departments;

/// <summary>
/// Request to update department information.
/// </summary>
public record UpdatingDepartmentRequest : AddingDepartmentRequest
{
    /// <summary>
    /// Instantiates <see cref="UpdatingDepartmentRequest"/>.
    /// </summary>
    /// <param name="token">Authorization token.</param>
    /// <param name="departmentName">Department name.</param>
    /// <param name="departmentId">Department ID.</param>
    public UpdatingDepartmentRequest(string token, string departmentName, int departmentId)
        : base(token, departmentName)
    {
        // The base constructor sets the token and name first. This line then adds the ID of the
        // department to update.
        DepartmentID = departmentId;
    }

    public override string Url => "/Api/Personnel/UpdateDepartmentinfo";

    public int DepartmentID { get; set; }
}
