/*
 * Immutable value record naming one employee by company and branch and listing the eight
 * access-group slots to assign, plus an extended-access flag, as a JSON payload.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace dralaria.driver.solderel.module.api.models.data_contracts
{
    /// <summary>
    /// AG1 to AG8 have no JsonProperty, so Newtonsoft uses their exact member names; the other
    /// members map to "employeeId", "companyID" and "branchID", with "ID" capitalised as written.
    /// </summary>
    public record struct AccessGroupsToAssignEmployee(
            [property: JsonProperty("employeeId")] string EmployeeId,
            [property: JsonProperty("companyID")] int CompanyID,
            [property: JsonProperty("branchID")] int BranchID,
            string AG1,
            string AG2,
            string AG3,
            string AG4,
            string AG5,
            string AG6,
            string AG7,
            string AG8,
            [property: JsonProperty("extendedAccess")] bool ExtendedAccess
         );
}
