/*
 * Reads external identifiers from an imported record's loose parameter dictionary and checks them
 * against stored descriptors, so an import can tell whether a record already exists. A record's
 * identity is the pair of its external id and the uid of the device it came from.
 * ApplySourceToDescriptor stamps that uid into Source, and each Matches method requires both the
 * id and the source to agree.
 */
using Ixraren.Am;

namespace dralaria.ixraren.driver.module.services.data_importers;

// Helper functions for matching imported records with existing ixraren records
internal static class ExternalEntityHelper
{
    internal static bool TryGetExternalId(
        System.Collections.Generic.IReadOnlyDictionary<string, object>? additionalParams,
        out string externalId)
    {
        // Set before any return, so callers get an empty string rather than a stale value on every
        // false path.
        externalId = string.Empty;

        if (additionalParams == null || !additionalParams.TryGetValue("external_id", out var raw))
            return false;

        // Non-string values are turned into text, so a stored number 42 yields "42"; a present but
        // null value yields "" and therefore false.
        externalId = raw?.ToString() ?? string.Empty;
        return !string.IsNullOrEmpty(externalId);
    }

    internal static bool TryGetParentExternalId(
        System.Collections.Generic.IReadOnlyDictionary<string, object>? additionalParams,
        out string parentExternalId)
    {
        parentExternalId = string.Empty;

        if (additionalParams == null || !additionalParams.TryGetValue("parent_external_id", out var raw))
            return false;

        parentExternalId = raw?.ToString() ?? string.Empty;
        return !string.IsNullOrEmpty(parentExternalId);
    }

    /// <summary>
    /// Only Source is written; ExternalId is left as it is, and both must be set for a later
    /// Matches call to succeed.
    /// </summary>
    internal static void ApplySourceToDescriptor(PersonDescriptor descriptor, string deviceUid)
    {
        descriptor.Source = deviceUid;
    }

    internal static void ApplySourceToDescriptor(DepartmentDescriptor descriptor, string deviceUid)
    {
        descriptor.Source = deviceUid;
    }

    internal static void ApplySourceToDescriptor(AccessLevelDescriptor descriptor, string deviceUid)
    {
        descriptor.Source = deviceUid;
    }

    internal static void ApplySourceToDescriptor(TimezoneDescriptor descriptor, string deviceUid)
    {
        descriptor.Source = deviceUid;
    }

    internal static bool MatchesPersonIdentity(PersonDescriptor descriptor, string deviceUid, string externalId)
    {
        // Same id from a different device does not match.
        return descriptor.ExternalId == externalId && descriptor.Source == deviceUid;
    }

    internal static bool MatchesDepartmentIdentity(DepartmentDescriptor descriptor, string deviceUid, string externalId)
    {
        return descriptor.ExternalId == externalId && descriptor.Source == deviceUid;
    }

    internal static bool MatchesLevelIdentity(AccessLevelDescriptor descriptor, string deviceUid, string externalId)
    {
        return descriptor.ExternalId == externalId && descriptor.Source == deviceUid;
    }

    internal static bool MatchesTimezoneIdentity(TimezoneDescriptor descriptor, string deviceUid, string externalId)
    {
        return descriptor.ExternalId == externalId && descriptor.Source == deviceUid;
    }

    internal static bool MatchesModelIdentity(
        System.Collections.Generic.IReadOnlyDictionary<string, object>? additionalParams,
        string deviceUid,
        string externalId)
    {
        if (additionalParams == null)
            return false;

        // A missing id key and a different id both return false before the source is looked up.
        if (!additionalParams.TryGetValue("external_id", out var rawId) || rawId?.ToString() != externalId)
            return false;

        if (!additionalParams.TryGetValue("dralaria_source", out var rawSource))
            return false;

        // The stored source is compared by its ToString text.
        return rawSource?.ToString() == deviceUid;
    }
}
