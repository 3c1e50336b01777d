/*
 * Immutable pair linking an employee id to an access rule id, either of which may be null.
 */
using System.Text.Json.Serialization;
namespace dralaria.driver.norrinix2.module.api;

public record AssignAccessRulestoEmployees(
    [property: JsonPropertyName("employeeId")] int? employeeId,
    [property: JsonPropertyName("accessruleId")] int? accessruleId
);
