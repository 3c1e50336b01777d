/*
 * Response record that adds a DepartmentID integer to the BaseResponse members.
 */
namespace dralaria.driver.ixdalin.module.api.responses.departments;
public record AddingDepartmentResponse : BaseResponse
{
    public int DepartmentID { get; set; }
}
