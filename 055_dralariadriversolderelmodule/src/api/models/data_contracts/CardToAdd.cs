/*
 * Card-creation payload whose properties serialize through Newtonsoft.Json under explicit key
 * names.
 */
using Newtonsoft.Json;

namespace dralaria.driver.solderel.module.api.models.data_contracts;

/// <summary>
/// Keys companyID, branchID and cardSetID keep uppercase ID; StartDate and ExpiryDate may be null.
/// </summary>
public record struct CardToAdd(
    [property: JsonProperty("employeeId")] string EmployeeId,
    [property: JsonProperty("companyID")] int CompanyID,
    [property: JsonProperty("branchID")] int BranchID,
    [property: JsonProperty("cardNumber")] string CardNumber,
    [property: JsonProperty("cardSetID")] int CardSetID,
    [property: JsonProperty("isDefault")] bool IsDefault,
    [property: JsonProperty("startDate")] DateTime? StartDate,
    [property: JsonProperty("expiryDate")] DateTime? ExpiryDate
);
