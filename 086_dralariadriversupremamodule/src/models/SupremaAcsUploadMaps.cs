namespace dralaria.driver.suprema.module.models;
/// <summary>ACS department / access group ids for nested user upload.</summary>
public record SupremaAcsUploadMaps(
    IReadOnlyDictionary<string, string> DepartmentIds,
    IReadOnlyDictionary<string, string> AccessGroupIds);
