/*
 * Immutable value record holding one employee's details for adding or modifying, serialized with
 * Newtonsoft under camelCase names.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;

namespace dralaria.driver.solderel.module.api.models.data_contracts
{
    /// <summary>
    /// Branch, company, department and designation are given here as name strings, while the other
    /// contracts carry numeric company and branch IDs; the join and termination dates are nullable,
    /// so either may be left unset.
    /// </summary>
    public record struct EmployeeToAddOrMod(
            [property: JsonProperty("branchName")] string BranchName,
            [property: JsonProperty("employeeId")] string EmployeeId,
            [property: JsonProperty("firstName")] string FirstName,
            [property: JsonProperty("middleName")] string MiddleName,
            [property: JsonProperty("lastName")] string LastName,
            [property: JsonProperty("companyName")] string CompanyName,
            [property: JsonProperty("departmentName")] string DepartmentName,
            [property: JsonProperty("designationName")] string DesignationName,
            [property: JsonProperty("email")] string Email,
            [property: JsonProperty("mobile")] string Mobile,
            [property: JsonProperty("dateOfJoining")] DateTime? DateOfJoining,
            [property: JsonProperty("dateOfTermination")] DateTime? DateOfTermination
         );
}
