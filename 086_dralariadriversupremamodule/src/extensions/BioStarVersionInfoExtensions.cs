/*
 * Decides from the reported BioStar version info whether the lightweight status poll can be used.
 * Only BioStar X at version 1.0.2 or later qualifies.
 */
using dralaria.driver.suprema.module.api.models;

namespace dralaria.driver.suprema.module.extensions;

public static class BioStarVersionInfoExtensions
{
    private static readonly Version LightweightStatusPollMinVersion = new(1, 0, 2);

    public static bool SupportsLightweightStatusPoll(this BioStarVersionInfo info)
    {
        if (info == null || info.DetectedVersion != BioStarVersion.BioStarX)
        {
            return false;
        }

        // Returns false when the version text is missing or cannot be parsed. For example, "1",
        // which has a single component, or "1.0.2-beta".
        var rawVersion = info.PrimaryVersion;
        if (string.IsNullOrWhiteSpace(rawVersion))
        {
            return false;
        }

        var normalizedVersion = normalizeVersionText(rawVersion);
        return Version.TryParse(normalizedVersion, out var parsed) && parsed >= LightweightStatusPollMinVersion;
    }

    private static string normalizeVersionText(string versionText)
    {
        var parts = versionText.Split('.');
        return parts.Length <= 4 ? versionText : string.Join('.', parts.Take(4));
    }
}
