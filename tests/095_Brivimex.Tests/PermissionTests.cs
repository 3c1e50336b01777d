/*
 * Tests reading UserPrincipal permissions from JSON, writing them back, and PermissionsCheck. The
 * principal JSON holds three permissions, one of them with an unknown name.
 */
using System.Json.Serialization;
using Brivimex.Authentication;
using Brivimex.Authorization;
using Xunit;

namespace Brivimex.Tests;

public class PermissionTests
{
    /// <summary>
    /// The no_such_permission entry shows that the principal read drops unknown names instead of
    /// failing.
    /// </summary>
    private const string Principal = "{\"Name\":\"op\",\"permissions\":[{\"name\":\"access_profile\",\"value\":\"write\"},{\"name\":\"no_such_permission\",\"value\":\"full\"},{\"name\":\"access_schedule\",\"value\":\"read\"}]}";

    [Fact]
    public void PrincipalPermissionsReadLenientlyAndWriteBack()
    {
        var principal = Principal.FromJson<UserPrincipal>();

        // Two remain after the unknown entry is dropped, and writing back keeps the known two in
        // their original order.
        Assert.Equal(2, principal.Permissions.Count);
        Assert.Equal(PermissionActionType.Write, principal.Permissions[PermissionType.AccessProfile]);
        Assert.Equal("[{\"name\":\"access_profile\",\"value\":\"write\"},{\"name\":\"access_schedule\",\"value\":\"read\"}]", principal.Permissions.ToJsonString());
    }

    [Fact]
    public void StrictPermissionsRejectUnknownNames()
        => Assert.ThrowsAny<Exception>(() => "[{\"name\":\"no_such_permission\",\"value\":\"full\"}]".FromJson<UserPermissions>());

    /// <summary>
    /// A held Write also grants Read but not Full; a held Read does not grant Write; a permission
    /// the principal lacks is refused.
    /// </summary>
    [Theory]
    [InlineData(PermissionType.AccessProfile, PermissionActionType.Read, true)]
    [InlineData(PermissionType.AccessProfile, PermissionActionType.Write, true)]
    [InlineData(PermissionType.AccessProfile, PermissionActionType.Full, false)]
    [InlineData(PermissionType.AccessSchedule, PermissionActionType.Write, false)]
    [InlineData(PermissionType.BackupRestore, PermissionActionType.Read, false)]
    public void PermissionIsGrantedUpToTheHeldAction(PermissionType type, PermissionActionType action, bool granted)
        => Assert.Equal(granted, Principal.FromJson<UserPrincipal>().PermissionsCheck([(type, action)]));

    [Fact]
    public void SystemPrincipalIsGrantedEverything()
        => Assert.True(new UserPrincipal { IsSystem = true }.PermissionsCheck([(PermissionType.BackupRestore, PermissionActionType.Full)]));
}
