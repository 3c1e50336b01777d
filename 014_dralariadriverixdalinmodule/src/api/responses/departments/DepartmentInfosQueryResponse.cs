/*
 * Holds a DepartmentInfo array, empty by default, beside the BaseResponse members.
 */
namespace dralaria.driver.ixdalin.module.api.responses.departments;
public record DepartmentInfosQueryResponse : BaseResponse
{
    public DepartmentInfo[] DepartmentInfos { get; set; } = [];
}
