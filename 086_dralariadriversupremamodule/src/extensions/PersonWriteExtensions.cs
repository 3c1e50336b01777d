/*
 * Builds the BioStarUserInput payload that writes a Person to BioStar, and checks whether a person
 * belongs to a given set of doors. ToBioStarUserInput takes the name, validity dates, user group,
 * access groups, PIN, cards, fingerprint templates and faces from private helpers that read the
 * person's identifiers and access levels. When upload maps are passed, group and access-group ids
 * come from those maps; otherwise they come from the department's or level's external id. Empty
 * card, fingerprint, access-group and face collections are sent as null.
 * TryApplyExistingUserGroupId can later replace a group id that is not in a known set with "1".
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.suprema.module.api.models.users;
using dralaria.driver.suprema.module.models;
using dralaria.driver.suprema.module.consts;

namespace dralaria.driver.suprema.module.extensions;

public static class PersonWriteExtensions
{
    public static BioStarUserInput ToBioStarUserInput(
        this Person person,
        string userId,
        IReadOnlyList<SupremaDoorAccess> doors,
        SupremaAcsUploadMaps? uploadMaps = null)
    {
        // The trimmed name is cut to its first BIOSTAR_NAME_MAX_LENGTH characters rather than
        // rejected when it is too long.
        var name = person.Bio.ToString().Trim();
        
        if (name.Length > ApiConsts.BIOSTAR_NAME_MAX_LENGTH)
            name = name[..ApiConsts.BIOSTAR_NAME_MAX_LENGTH];

        var accessGroups = person.ToAccessGroups(doors, uploadMaps);
        var cards = person.ToCards();
        var fingerprints = person.ToFingerprintTemplates();

        // Start defaults to the current UTC time and expiry to a constant; both are formatted with
        // a fixed ".00" fraction and a literal "Z" suffix.
        return new BioStarUserInput
        {
            User_id = userId,
            Name = name,
            Photo = person.GetPhotoBase64(),
            Disabled = person.Properties.IsBlocked,
            Start_datetime = (person.Properties.Begin ?? DateTime.UtcNow)
                .ToString("yyyy-MM-ddTHH:mm:ss.00Z"),
            Expiry_datetime = (person.Properties.Expired ?? DateTime.Parse(ApiConsts.DEFAULT_USER_EXPIRY_DATETIME))
                .ToString("yyyy-MM-ddTHH:mm:ss.00Z"),
            User_group_id = new UserGroupIdRef { Id = resolveUserGroupId(person, uploadMaps) },
            Permission = new PermissionRef { Id = ApiConsts.DEFAULT_USER_PERMISSION_ID },
            Access_groups = accessGroups.Count > 0 ? accessGroups : null,
            Pin = person.GetPinCode(),
            Cards = cards.Count > 0 ? cards : null,
            Fingerprint_templates = fingerprints.Count > 0 ? fingerprints : null,
            Credentials = person.ToCredentials()
        };
    }

    /// <summary>
    /// Returns the "external_id" entry only when it is a non-blank string; a missing entry, a
    /// non-string value or whitespace all give null.
    /// </summary>
    public static string? GetBioStarUserId(this Person person)
    {
        if (person.AdditionalParams.TryGetValue("external_id", out var v) && v is string s && !string.IsNullOrWhiteSpace(s))
            return s;
        return null;
    }

    /// <summary>
    /// A person counts as own when at least one door's device uid or door uid is owned by them, the
    /// person has no expiry or the expiry is still ahead of UTC now, and the person is not blocked.
    /// </summary>
    public static bool IsOwnPerson(
        this Person person,
        IReadOnlyList<SupremaDoorAccess> doors) =>
        doors
            .Where(d => person.IsOwner(d.DeviceIxrarenUid) || person.IsOwner(d.IxrarenUid))
            .ToList() is { Count: > 0 } &&
        (person.Properties.Expired == null || DateTime.UtcNow < person.Properties.Expired) &&
        !person.Properties.IsBlocked;

    /// <summary>
    /// A blank id, or an id that is not in the set, falls back to "1"; for example "7" with the set
    /// {"1","3"} gives "1".
    /// </summary>
    public static string ResolveExistingUserGroupId(string groupId, IReadOnlySet<string> existingUserGroupIds)
    {
        const string fallback = "1";
        if (string.IsNullOrWhiteSpace(groupId))
            return fallback;
        return existingUserGroupIds.Contains(groupId) ? groupId : fallback;
    }

    /// <summary>
    /// Returns true only when the id was replaced, and requestedGroupId keeps the original value,
    /// which may be null. Trace: a null id resolves to "1", which differs from null, so it is set
    /// and true is returned; an id of "1" resolves to "1" and returns false even when "1" is not in
    /// the set.
    /// </summary>
    public static bool TryApplyExistingUserGroupId(
        this BioStarUserInput input,
        IReadOnlySet<string> existingUserGroupIds,
        out string? requestedGroupId)
    {
        requestedGroupId = input.User_group_id?.Id;
        var resolved = ResolveExistingUserGroupId(requestedGroupId ?? "", existingUserGroupIds);
        if (string.Equals(resolved, requestedGroupId, StringComparison.Ordinal))
            return false;

        input.User_group_id = new UserGroupIdRef { Id = resolved };
        return true;
    }

    // ── Private helpers ──────────────────────────────────────────────────────

    private static string resolveUserGroupId(Person person, SupremaAcsUploadMaps? uploadMaps)
    {
        // With maps, a missing department key or a missing map entry gives "1" directly, without
        // falling back to the department's external id.
        if (uploadMaps != null)
        {
            var key = person.Department.GetAcsMapKey();
            if (key != null && uploadMaps.DepartmentIds.TryGetValue(key, out var deviceId))
                return deviceId;
            return "1";
        }

        // Without maps, a blank external id on the department also resolves to "1".
        var externalId = AcsMapExtensions.GetExternalId(person.Department.AdditionalParams);
        return !string.IsNullOrWhiteSpace(externalId) ? externalId : "1";
    }

    /// <summary>
    /// Takes the first picture whose base64 is non-empty; gives null when there is none.
    /// </summary>
    private static string? GetPhotoBase64(this Person person) =>
        person.AccessData.Identifiers.OfType<Identifier<Picture>>()
              .Select(x => x.Id.Resource?.GetBase64())
              .FirstOrDefault(x => !string.IsNullOrEmpty(x));

    private static string? GetPinCode(this Person person) =>
        person.AccessData.Identifiers.OfType<Identifier<Pin>>()
              .Select(x => x.Id.Code)
              .FirstOrDefault(x => !string.IsNullOrEmpty(x));

    /// <summary>
    /// A level adds an access group only if at least one of its access points is among the doors'
    /// access points, and blank ids are skipped. Two levels that resolve to the same id each add an
    /// entry.
    /// </summary>
    private static List<AccessGroupIdRef> ToAccessGroups(
        this Person person,
        IReadOnlyList<SupremaDoorAccess> doors,
        SupremaAcsUploadMaps? uploadMaps)
    {
        var accessPointUids = doors.GetAccessPointUids();
        var groups = new List<AccessGroupIdRef>();

        foreach (var level in person.AccessData.Levels)
        {
            var hasMatchingAccessPoint = level.AccessPoints.Any(ap => accessPointUids.Contains(ap.Uid));
            if (!hasMatchingAccessPoint)
                continue;

            var accessGroupId = resolveAccessGroupId(level, uploadMaps);
            if (!string.IsNullOrWhiteSpace(accessGroupId))
                groups.Add(new AccessGroupIdRef { Id = accessGroupId });
        }

        return groups;
    }

    /// <summary>
    /// With maps, an unmapped level gives null, so ToAccessGroups leaves it out; without maps, the
    /// level's Uid is used when it has no external id.
    /// </summary>
    private static string? resolveAccessGroupId(Level level, SupremaAcsUploadMaps? uploadMaps)
    {
        if (uploadMaps != null)
        {
            var key = level.GetAcsMapKey();
            return key != null && uploadMaps.AccessGroupIds.TryGetValue(key, out var deviceId)
                ? deviceId
                : null;
        }

        return AcsMapExtensions.GetExternalId(level.AdditionalParams) ?? level.Uid;
    }

    /// <summary>
    /// The same card id fills both Card_id and Display_card_id; blank ids are dropped.
    /// </summary>
    private static List<CardInput> ToCards(this Person person) =>
        person.AccessData.Identifiers.OfType<Identifier<SmartCard>>()
              .Select(card => card.Id.Card)
              .Where(cardId => !string.IsNullOrWhiteSpace(cardId))
              .Select(cardId => new CardInput { Card_id = cardId, Display_card_id = cardId })
              .ToList();

    private static List<FingerprintTemplateInput> ToFingerprintTemplates(this Person person)
    {
        var templates = new List<FingerprintTemplateInput>();

        // Only finger identifiers whose Id.Id equals "suprema" are sent.
        foreach (var finger in person.AccessData.Identifiers.OfType<Identifier<Finger>>()
                                                            .Where(x => x.Id.Id == "suprema"))
        {
            // The resource's base64 is split at the first space into at most two templates: "AAA
            // BBB CCC" gives Template0 "AAA" and Template1 "BBB CCC", and "AAA" gives Template1
            // "". An empty or null resource produces no entry.
            var splittedTemplate = (finger.Id.Resource.GetBase64() ?? "")
                .Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);

            if (splittedTemplate.Length == 0)
                continue;

            templates.Add(new FingerprintTemplateInput
            {
                Template0 = splittedTemplate[0],
                Template1 = splittedTemplate.Length > 1 ? splittedTemplate[1] : "",
                Finger_mask = "false"
            });
        }

        return templates;
    }

    private static UserCredentialsInput? ToCredentials(this Person person)
    {
        // Only "suprema" faces with non-empty base64 are kept, each sent as a raw image with Flag
        // "0"; with none, the whole credentials object is null.
        var faces = person.AccessData.Identifiers.OfType<Identifier<Face>>()
                           .Where(x => x.Id.Id == "suprema" && !string.IsNullOrEmpty(x.Id.Resource.GetBase64()))
                           .Select(x => new FaceInput
                           {
                               Raw_image = x.Id.Resource.GetBase64(),
                               Flag = "0"
                           })
                           .ToList();

        return faces.Count == 0 ? null : new UserCredentialsInput { Faces = faces };
    }
}
