/*
 * Converts audit log rows about users and user groups into events and data-change models.
 * TryParseTarget, GetUserAuditAction and TryParseAuditDate read the TARGET, METHOD and DATE
 * columns. Each CreateEvent builds one event from these values. Each CreateModels calls
 * CreateEvent first, so an unparsable TARGET surfaces as an InvalidOperationException, then
 * appends data changes whose before/after pair depends on the action. For users, looked-up user
 * data wins over a stub built from TARGET; for groups, the looked-up group does.
 */
using System.Text.RegularExpressions;

using dralaria.boilerplate.data.model;
using dralaria.driver.suprema.module.api.models;
using dralaria.driver.suprema.module.api.models.audit;
using dralaria.driver.suprema.module.api.models.users;
using dralaria.driver.suprema.module.custom_fields;
using dralaria.driver.suprema.module.service;
using dralaria.lib.driver.extension;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;

using Microsoft.Extensions.Localization;

namespace dralaria.driver.suprema.module.extensions;

/// <summary>
/// Offline mapping from <c>AuditRecord</c> (AUDIT_TRAIL.dbo.LOG) to IXRAREN models.
/// BioStar LOG column semantics:
///   METHOD in (1=Add, 3=Update, 4=Delete), TARGET="Name(UserID)", CONTENT=property diffs.
/// Unknown METHOD codes are emitted as generic audit events.
/// </summary>
public static class AuditExtensions
{
    /// <summary>
    /// The greedy first group backtracks so that the second group takes only the final
    /// parenthesised digits, e.g. "Door A(7)(100)" gives name "Door A(7)" and id "100". Text after
    /// the closing parenthesis or a non-numeric id makes the match fail.
    /// </summary>
    private static readonly Regex TargetRegex =
        new(@"^(.+)\((\d+)\)$", RegexOptions.Compiled);

    /// <summary>
    /// Parses <c>TARGET</c> values like <c>Name(100)</c> into (<c>userName</c>, <c>userId</c>).
    /// </summary>
    public static bool TryParseTarget(this AuditRecord row, out string userId, out string userName)
    {
        userId = null;
        userName = null;
        var target = row?.TARGET;
        if (string.IsNullOrWhiteSpace(target))
        {
            return false;
        }

        // Trimming first lets surrounding whitespace pass the anchored pattern; the name group is
        // trimmed again below to drop a space before the parenthesis.
        var match = TargetRegex.Match(target.Trim());
        if (!match.Success)
        {
            return false;
        }

        userName = match.Groups[1].Value.Trim();
        userId = match.Groups[2].Value;
        // Because the pattern requires at least one digit, a successful match always yields a
        // non-empty id, so this returns true here.
        return !string.IsNullOrEmpty(userId);
    }

    public static UserAuditAction GetUserAuditAction(this AuditRecord row)
    {
        if (string.IsNullOrWhiteSpace(row?.METHOD))
        {
            return UserAuditAction.Unknown;
        }

        var method = row.METHOD.Trim();
        // A qualified value such as "User.3" is reduced to "3"; any code other than 1, 3 or 4,
        // including 2, maps to Unknown.
        var withoutQualifier = lastMethodSegment(method);

        return withoutQualifier switch
        {
            "1" => UserAuditAction.Add,
            "3" => UserAuditAction.Update,
            "4" => UserAuditAction.Delete,
            _ => UserAuditAction.Unknown
        };
    }

    private static string lastMethodSegment(string method)
    {
        var dot = method.LastIndexOf('.');
        // With no dot, or with a dot as the last character, the whole string is kept, so "3."
        // stays "3." and maps to Unknown.
        return dot < 0 || dot >= method.Length - 1 ? method : method[(dot + 1)..];
    }

    /// <summary>
    /// Stable key for deduping overlapping audit polls (same resolved event).
    /// </summary>
    public static string BuildDedupKey(this AuditRecord row)
    {
        // Null fields interpolate as empty text, so two rows whose four fields match produce the
        // same key.
        return $"{row.DATE}|{row.TARGET}|{row.METHOD}|{row.CONTENT}";
    }

    /// <summary>
    /// Parses <c>LOG.DATE</c>.
    /// </summary>
    public static bool TryParseAuditDate(this AuditRecord row, out DateTime dateTime)
    {
        dateTime = default;
        if (string.IsNullOrWhiteSpace(row?.DATE))
        {
            return false;
        }

        // The null provider means the current culture's formats apply, and RoundtripKind keeps a
        // trailing Z or offset in the resulting Kind. On failure dateTime is left at default,
        // DateTime.MinValue.
        return DateTime.TryParse(
            row.DATE,
            null,
            System.Globalization.DateTimeStyles.RoundtripKind,
            out dateTime);
    }

    /// <summary>
    /// Resolved user audit event: <c>TARGET</c> splits id/name, the looked-up user supplies the person
    /// for adds and updates when present. Timestamp from <c>LOG.DATE</c>.
    /// </summary>
    internal static IEvent CreateEvent(
        this SupremaUserAudit audit,
        IUnit root,
        IFactory factory,
        IStringLocalizer localizer,
        CustomFieldMapper customFieldMapper)
    {
        var row = audit.Row;
        if (!row.TryParseTarget(out var userId, out var userName))
        {
            // Both CreateModels overloads call this first, so the exception propagates out of them
            // as well.
            throw new InvalidOperationException($"Audit user record has invalid TARGET: {row.TARGET}");
        }

        var action = row.GetUserAuditAction();
        var eventId = action switch
        {
            UserAuditAction.Add => "USER_ADD",
            UserAuditAction.Update => "USER_UPDATE",
            UserAuditAction.Delete => "USER_DELETE",
            _ => "UNHANDLED_EVENT"
        };

        // The settings carry the raw operator, content and target strings, with null replaced by
        // empty text, alongside the parsed id and name.
        var settings = factory.CreateSettings<object>(new Dictionary<string, object>
        {
            ["external_id"] = userId,
            ["user_name"] = userName,
            ["audit_operator"] = row.USRID ?? string.Empty,
            ["audit_content"] = row.CONTENT ?? string.Empty,
            ["audit_target"] = row.TARGET ?? string.Empty
        });

        // The pattern binds as action is (Add or Update), so the person is attached only when a
        // user was looked up and the action adds or updates. A missing group reference passes an
        // empty group id.
        if (audit.User is not null && action is UserAuditAction.Add or UserAuditAction.Update)
        {
            settings.SetPerson(audit.User.ToPerson(audit.User.User_group_id?.Id ?? "", customFieldMapper));
        }

        // The return value is ignored, so an unparsable DATE timestamps the event with
        // DateTime.MinValue.
        row.TryParseAuditDate(out var eventTime);
        // For example, name "Door A" and CONTENT "Name changed" give "Door A: Name changed"; blank
        // content leaves just the name.
        var description = string.IsNullOrWhiteSpace(row.CONTENT)
            ? userName
            : $"{userName}: {row.CONTENT}";

        return Utils.CreateEvent(root, localizer, eventId, settings, eventTime, description);
    }

    /// <summary>
    /// Audit event plus the department and person data changes derived from the action.
    /// </summary>
    internal static IIxrarenModel[] CreateModels(
        this SupremaUserAudit audit,
        IUnit root,
        IFactory factory,
        IStringLocalizer localizer,
        CustomFieldMapper customFieldMapper)
    {
        var auditEvent = audit.CreateEvent(root, factory, localizer, customFieldMapper);
        var row = audit.Row;
        var action = row.GetUserAuditAction();
        // Unknown actions yield only the event, so the default arm of the switch below is never
        // reached from here.
        if (!row.TryParseTarget(out var userId, out var userName) || action == UserAuditAction.Unknown)
        {
            return [auditEvent];
        }

        row.TryParseAuditDate(out var auditDate);
        var models = new List<IIxrarenModel> { auditEvent };
        // This yields at most one department change, and only when an added user has a group id.
        models.AddRange(createDepartmentChanges(root, audit.User?.User_group_id, action, auditEvent, auditDate));

        var current = audit.User?.ToPerson(audit.User.User_group_id?.Id ?? "", customFieldMapper);
        var stub = createPersonStub(userId, userName);

        // Add reports the looked-up person as new; Update compares the TARGET stub with the
        // looked-up person, or with the stub itself if none was found; Delete reports the stub as
        // removed.
        var (before, after) = action switch
        {
            UserAuditAction.Add => ((Person)null, current),
            UserAuditAction.Update => (stub, current ?? stub),
            UserAuditAction.Delete => (stub, (Person)null),
            _ => ((Person)null, (Person)null)
        };

        // This happens for Add when no user was looked up, leaving the event plus any department
        // change.
        if (before is null && after is null)
        {
            return models.ToArray();
        }

        models.Add(root.CreateDataChange(
            auditEvent.Id,
            auditEvent.FriendlyName,
            auditEvent.Description,
            before,
            after,
            auditDate));
        return models.ToArray();
    }

    private static IEnumerable<IIxrarenModel> createDepartmentChanges(
        IUnit root,
        UserGroupIdRef groupRef,
        UserAuditAction action,
        IEvent auditEvent,
        DateTime auditDate)
    {
        if (action != UserAuditAction.Add ||
            groupRef is null ||
            string.IsNullOrWhiteSpace(groupRef.Id))
        {
            yield break;
        }

        yield return root.CreateDataChange(
            auditEvent.Id,
            auditEvent.FriendlyName,
            auditEvent.Description,
            oldElement: null,
            newElement: toDepartment(groupRef),
            wasOccured: auditDate);
    }

    private static Department toDepartment(UserGroupIdRef groupRef)
    {
        // A missing group name becomes empty text before conversion.
        return new UserGroup { Id = groupRef.Id, Name = groupRef.Name ?? string.Empty }.ToDepartment(null);
    }

    private static Person createPersonStub(string userId, string userName)
    {
        // The stub department has an empty id and name and carries the user id as its external_id.
        var department = FactoryExtension.CreateDepartment(
            "",
            "",
            Array.Empty<Department>(),
            Array.Empty<Person>(),
            new Dictionary<string, object> { ["external_id"] = userId });

        // The stub person holds only the TARGET name in its bio and the user id as external_id.
        // Its id is empty and its access levels and identifiers are empty arrays.
        return FactoryExtension.CreatePerson(
            "",
            0,
            new Bio(userName, "", ""),
            new Properties(),
            new AccessData(Array.Empty<Level>(), Array.Empty<Level>(), Array.Empty<IIdentifier>()),
            department,
            new Dictionary<string, object> { ["external_id"] = userId },
            null);
    }

    /// <summary>
    /// Resolved user group audit event: id/name from TARGET.
    /// Timestamp from LOG.DATE.
    /// </summary>
    internal static IEvent CreateEvent(
        this SupremaUserGroupAudit audit,
        IUnit root,
        IFactory factory,
        IStringLocalizer localizer)
    {
        var row = audit.Row;
        if (!row.TryParseTarget(out var groupId, out var groupName))
        {
            throw new InvalidOperationException($"Audit user group record has invalid TARGET: {row.TARGET}");
        }

        var eventId = row.GetUserAuditAction() switch
        {
            UserAuditAction.Add => "DEPARTMENT_ADD",
            UserAuditAction.Update => "DEPARTMENT_UPDATE",
            UserAuditAction.Delete => "DEPARTMENT_DELETE",
            _ => "UNHANDLED_EVENT"
        };
        // Mirrors the user settings but stores the parsed name under group_name.
        var settings = factory.CreateSettings<object>(new Dictionary<string, object>
        {
            ["external_id"] = groupId,
            ["group_name"] = groupName,
            ["audit_operator"] = row.USRID ?? string.Empty,
            ["audit_content"] = row.CONTENT ?? string.Empty,
            ["audit_target"] = row.TARGET ?? string.Empty
        });

        row.TryParseAuditDate(out var eventTime);

        var description = string.IsNullOrWhiteSpace(row.CONTENT)
            ? groupName
            : $"{groupName}: {row.CONTENT}";

        return Utils.CreateEvent(root, localizer, eventId, settings, eventTime, description);
    }

    /// <summary>
    /// Audit event plus the department data change derived from the action.
    /// </summary>
    internal static IIxrarenModel[] CreateModels(
        this SupremaUserGroupAudit audit,
        IUnit root,
        IFactory factory,
        IStringLocalizer localizer)
    {
        var auditEvent = audit.CreateEvent(root, factory, localizer);
        var row = audit.Row;
        var action = row.GetUserAuditAction();
        if (!row.TryParseTarget(out var groupId, out var groupName) || action == UserAuditAction.Unknown)
        {
            return [auditEvent];
        }

        row.TryParseAuditDate(out var auditDate);
        // resolveDepartment falls back to a stub, so Add and Update always have a non-null after
        // value here.
        var resolved = resolveDepartment(audit.Group, groupId, groupName);
        var stub = createGroupDepartmentStub(groupId, groupName);

        // Delete reports the TARGET stub as removed; Update compares that stub with the looked-up
        // department.
        var (before, after) = action switch
        {
            UserAuditAction.Add => ((Department)null, resolved),
            UserAuditAction.Update => (stub, resolved ?? stub),
            UserAuditAction.Delete => (stub, (Department)null),
            _ => ((Department)null, (Department)null)
        };

        if (before is null && after is null)
        {
            return [auditEvent];
        }

        var dataChange = root.CreateDataChange(
            auditEvent.Id,
            auditEvent.FriendlyName,
            auditEvent.Description,
            before,
            after,
            auditDate);
        return [auditEvent, dataChange];
    }

    private static Department resolveDepartment(UserGroup group, string groupId, string groupName)
    {
        // A missing group, or a conversion that returns null, falls back to a stub built from
        // TARGET, so this method never returns null.
        var department = group is not null ? group.ToDepartment(null) : null;
        return department ?? createGroupDepartmentStub(groupId, groupName);
    }

    private static Department createGroupDepartmentStub(string groupId, string groupName)
    {
        // The group stub keeps the parsed name but an empty id, with the group id stored as
        // external_id.
        return FactoryExtension.CreateDepartment(
            "",
            groupName,
            Array.Empty<Department>(),
            Array.Empty<Person>(),
            new Dictionary<string, object> { ["external_id"] = groupId });
    }
}
