namespace dralaria.driver.suprema.module.extensions;

/// <summary>
/// Normalized action of a user audit entry.
/// </summary>
public enum UserAuditAction
{
    /// <summary>
    /// Unknown covers audit entries whose action cannot be mapped.
    /// </summary>
    Unknown = 0,
    Add = 1,
    Update = 2,
    Delete = 3
}
