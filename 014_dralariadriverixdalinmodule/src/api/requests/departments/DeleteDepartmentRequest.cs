namespace dralaria.driver.ixdalin.module.api.requests.departments;

/// <summary>
/// Request to delete department.
/// </summary>
public record DeleteDepartmentRequest : BaseRequest
{
    /// <summary>
    /// Instantiates <see cref="DeleteDepartmentRequest"/>.
    /// </summary>
    /// <param name="token">Authorization token.</param>
    /// <param name="departmentId">Department ID.</param>
    public DeleteDepartmentRequest(string token, int departmentId) : base(token)
    {
        // The ID is stored as given. Zero or negative IDs are not rejected here.
        DepartmentID = departmentId;
    }

    /// <inheritdoc/>
    public override string Url => "/Api/Personnel/DeleteDepartmentinfo";

    /// <summary>
    /// Department ID.
    /// </summary>
    public int DepartmentID { get; set; }
}
