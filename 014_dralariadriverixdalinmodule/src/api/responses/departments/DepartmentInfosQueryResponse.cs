namespace dralaria.driver.ixdalin.module.api.responses.departments;
/// <summary>
/// Declares nothing beyond BaseResponse, so a department list in the body has no property to bind
/// to.
/// </summary>
public record DepartmentInfosQueryResponse : BaseResponse { }
