/*
 * Gives a read-only view of an authenticated user. Permissions holds at most one
 * PermissionActionType per PermissionType, because dictionary keys are unique.
 */
using System.Collections.Generic;
using Brivimex.Authorization;
using Brivimex.Security;

namespace Brivimex.Authentication
{
    public interface IUserPrincipal
    {
        string Name { get; }

        string Title { get; }

        bool IsSystem { get; }

        string ID { get; }

        string GroupID { get; }

        string SubjectID { get; }

        IReadOnlyDictionary<PermissionType, PermissionActionType> Permissions { get; }

        MandatorySecurityScope Scope { get; }
    }
}
