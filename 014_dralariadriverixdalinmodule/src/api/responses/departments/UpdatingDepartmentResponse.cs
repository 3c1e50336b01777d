/*
 * Update response inherits AddingDepartmentResponse unchanged, so it exposes the same
 * DepartmentID.
 */
namespace dralaria.driver.ixdalin.module.api.responses.departments;
public record UpdatingDepartmentResponse : AddingDepartmentResponse { }
