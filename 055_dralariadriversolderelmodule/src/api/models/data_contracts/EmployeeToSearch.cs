/*
 * Immutable value record of search keys: numeric company and branch IDs plus an employee ID
 * string.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace dralaria.driver.solderel.module.api.models.data_contracts
{
    public record struct EmployeeToSearch(
            [property: JsonProperty("companyId")] int CompanyId,
            [property: JsonProperty("branchId")] int BranchId,
            [property: JsonProperty("employeeId")] string EmployeeId
         );
}
