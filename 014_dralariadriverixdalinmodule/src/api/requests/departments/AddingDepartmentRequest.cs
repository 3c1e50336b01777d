namespace dralaria.driver.ixdalin.module.api.requests.departments;

/// <summary>
/// Request to adding department information.
/// </summary>
public record AddingDepartmentRequest : BaseRequest
{
    /// <summary>
    /// Instantiates <see cref="AddingDepartmentRequest"/>.
    /// </summary>
    /// <param name="token">Authorization token.</param>
    /// <param name="departmentName">Department name.</param>
    public AddingDepartmentRequest(string token, string departmentName) : base(token)
    {
        // The name is stored as given, with no check for null or empty. UpdatingDepartmentRequest
        // reuses this constructor to set its name.
        DepartmentName = departmentName;
    }

    /// <inheritdoc/>
    public override string Url => "/Api/Personnel/AddDepartmentinfo";

    /// <summary>
    /// Department name.
    /// </summary>
    public string DepartmentName { get; set; }
}
