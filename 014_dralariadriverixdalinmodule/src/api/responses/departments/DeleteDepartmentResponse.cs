/*
 * Delete response inherits AddingDepartmentResponse unchanged, so it carries DepartmentID as well.
 */
namespace dralaria.driver.ixdalin.module.api.responses.departments;
public record DeleteDepartmentResponse : AddingDepartmentResponse { }
