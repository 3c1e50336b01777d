namespace dralaria.driver.suprema.module.options;

/// <summary>
/// Suprema test stand credentials from suprema.env (biostarx) or suprema2.env (biostar2).
/// </summary>
internal sealed record TestStandEnvSettings
{
  /// <summary>
  /// Enabled is false unless the file or SUPREMA_TEST_ENABLED turns it on, and the string fields
  /// default to empty.
  /// </summary>
  public bool Enabled { get; init; }
  public string Host { get; init; } = string.Empty;
  public string Login { get; init; } = string.Empty;
  public string Password { get; init; } = string.Empty;
  /// <summary>Env file version key: biostarx or biostar2.</summary>
  public string Version { get; init; } = string.Empty;
  /// <summary>Suprema user id for custom fields.</summary>
  public string CustomFieldUserId { get; init; } = string.Empty;
}
