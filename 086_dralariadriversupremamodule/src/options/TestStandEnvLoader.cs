/*
 * Resolves test stand settings in three steps: pick a file name, find and parse that file, then
 * let environment variables replace single values. Load() takes the name from SUPREMA_ENV_FILE
 * when it has non-whitespace text, and otherwise uses the default; the overload skips that step.
 * The file search walks from AppContext.BaseDirectory up through parent directories and stops
 * early at a directory holding the driver project file. The version label always comes from the
 * file name, never from the environment.
 */
namespace dralaria.driver.suprema.module.options;

/// <summary>
/// Loads Suprema test stand settings from an .env file (YAML key: value), searched upward from the app base directory.
/// Default file: suprema.env. Override: SUPREMA_ENV_FILE (filename only, e.g. suprema2.env).
/// Environment variables SUPREMA_TEST_* override file values when set.
/// </summary>
internal static class TestStandEnvLoader
{
  private const string DefaultEnvFileName = "suprema.env";

  public static TestStandEnvSettings Load()
  {
    return Load(resolveEnvFileName());
  }

  /// <summary>
  /// File values are read first because the merge uses them as fallbacks for every variable that is
  /// not set.
  /// </summary>
  public static TestStandEnvSettings Load(string envFileName)
  {
    TestStandEnvSettings fromFile = tryLoadFromFile(envFileName);
    return mergeWithEnvironment(fromFile);
  }

  private static string resolveEnvFileName()
  {
    string? forced = Environment.GetEnvironmentVariable("SUPREMA_ENV_FILE");
    if (!string.IsNullOrWhiteSpace(forced))
    {
      return forced;
    }

    return DefaultEnvFileName;
  }

  private static TestStandEnvSettings tryLoadFromFile(string envFileName)
  {
    string? envPath = findEnvFilePath(envFileName);
    if (envPath == null)
    {
      // With no file found, every value keeps its default (Enabled false, empty strings), so the
      // environment variables alone decide the result.
      return new TestStandEnvSettings { Version = resolveVersionLabel(envFileName) };
    }

    return parseYamlFile(envPath, envFileName);
  }

  /// <summary>
  /// Host, login, password and user id are overridden whenever the variable exists, even when it is
  /// empty, since ?? checks only for null; Enabled falls back to the file value when its variable
  /// is blank.
  /// </summary>
  private static TestStandEnvSettings mergeWithEnvironment(TestStandEnvSettings fromFile)
  {
    string? envEnabled = Environment.GetEnvironmentVariable("SUPREMA_TEST_ENABLED");
    string? envHost = Environment.GetEnvironmentVariable("SUPREMA_TEST_HOST");
    string? envLogin = Environment.GetEnvironmentVariable("SUPREMA_TEST_LOGIN");
    string? envPassword = Environment.GetEnvironmentVariable("SUPREMA_TEST_PASSWORD");

    bool enabled = resolveBool(envEnabled, fromFile.Enabled);
    string host = envHost ?? fromFile.Host;
    string login = envLogin ?? fromFile.Login;
    string password = envPassword ?? fromFile.Password;
    string? envCustomFieldUser = Environment.GetEnvironmentVariable("SUPREMA_TEST_CUSTOM_FIELD_USER_ID");
    string customFieldUserId = envCustomFieldUser ?? fromFile.CustomFieldUserId;

    return new TestStandEnvSettings
    {
      Enabled = enabled,
      Host = host,
      Login = login,
      Password = password,
      Version = fromFile.Version,
      CustomFieldUserId = customFieldUserId
    };
  }

  private static bool resolveBool(string? envValue, bool fileDefault)
  {
    if (string.IsNullOrWhiteSpace(envValue))
    {
      return fileDefault;
    }

    // Only these five spellings count as true, so "TRUE" or "on" gives false rather than the file
    // value.
    return envValue == "1" || envValue == "true" || envValue == "True" || envValue == "yes" || envValue == "Yes";
  }

  private static string? findEnvFilePath(string envFileName)
  {
    DirectoryInfo? dir = new DirectoryInfo(AppContext.BaseDirectory);
    while (dir != null)
    {
      string candidate = Path.Combine(dir.FullName, envFileName);
      if (File.Exists(candidate))
      {
        return candidate;
      }

      // This check comes before the subfolder probe, so the subfolder is never searched at the
      // project directory itself.
      if (File.Exists(Path.Combine(dir.FullName, "dralaria.driver.suprema.csproj")))
      {
        return null;
      }

      // Each level also checks a dralaria.drivers/suprema subfolder.
      string driversCandidate = Path.Combine(dir.FullName, "dralaria.drivers", "suprema", envFileName);
      if (File.Exists(driversCandidate))
      {
        return driversCandidate;
      }

      dir = dir.Parent;
    }

    return null;
  }

  private static string resolveVersionLabel(string envFileName)
  {
    string name = Path.GetFileName(envFileName);
    if (string.Equals(name, "suprema2.env", StringComparison.OrdinalIgnoreCase))
    {
      return "biostar2";
    }

    if (string.Equals(name, DefaultEnvFileName, StringComparison.OrdinalIgnoreCase))
    {
      return "biostarx";
    }

    // Example: "Lab.Env" gives "lab", while "SUPREMA2.ENV" matches above and gives "biostar2"
    // because that comparison ignores case.
    return Path.GetFileNameWithoutExtension(name).ToLowerInvariant();
  }

  private static TestStandEnvSettings parseYamlFile(string path, string envFileName)
  {
    Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    foreach (string line in File.ReadAllLines(path))
    {
      string trimmed = line.Trim();
      if (trimmed.Length == 0 || trimmed.StartsWith('#'))
      {
        continue;
      }

      // Only the first colon splits, so "a: b:c" yields key "a" and value "b:c"; a colon at index
      // 0 means an empty key, and the line is dropped.
      int colon = trimmed.IndexOf(':');
      if (colon <= 0)
      {
        continue;
      }

      string key = trimmed.Substring(0, colon).Trim();
      string value = unquote(trimmed[(colon + 1)..].Trim());
      // Keys ignore case, and a repeated key overwrites the earlier one.
      values[key] = value;
    }

    return new TestStandEnvSettings
    {
      Enabled = parseBool(values, "enabled"),
      Host = values.GetValueOrDefault("host") ?? string.Empty,
      Login = values.GetValueOrDefault("login") ?? string.Empty,
      Password = values.GetValueOrDefault("password") ?? string.Empty,
      CustomFieldUserId = values.GetValueOrDefault("custom_field_user_id") ?? string.Empty,
      Version = resolveVersionLabel(envFileName)
    };
  }

  private static bool parseBool(IReadOnlyDictionary<string, string> values, string key)
  {
    if (!values.TryGetValue(key, out string? value))
    {
      return false;
    }

    return value == "1" || value == "true" || value == "True" || value == "yes" || value == "Yes";
  }

  private static string unquote(string value)
  {
    // The length check leaves a lone quote character unchanged, because value[1..^1] on it would
    // throw. Both ends must carry the same quote type.
    if (value.Length >= 2)
    {
      if ((value.StartsWith('"') && value.EndsWith('"'))
          || (value.StartsWith('\'') && value.EndsWith('\'')))
      {
        return value[1..^1];
      }
    }

    return value;
  }
}
