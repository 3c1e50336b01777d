/*
 * Immutable value record for one employee entry as read back, with name, card number and vehicle
 * registration.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace dralaria.driver.solderel.module.api.models.data_contracts
{
    /// <summary>
    /// StatusId and BranchId are nullable, so an absent or null JSON value stays null instead of
    /// becoming 0; "cardnumber" and "vehicleregisnumber" are all lowercase when written.
    /// </summary>
    public record struct EmployeeToGet(
            [property: JsonProperty("companyId")] int CompanyId,
            [property: JsonProperty("employeeId")] string EmployeeId,
            [property: JsonProperty("name")] string Name,
            [property: JsonProperty("cardnumber")] string CardNumber,
            [property: JsonProperty("statusId")] int? StatusId,
            [property: JsonProperty("vehicleregisnumber")] string VehicleRegisNumber,
            [property: JsonProperty("branchId")] int? BranchId
         );
}
