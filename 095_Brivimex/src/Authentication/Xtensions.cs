/*
 * Extension methods that check a user principal's permission levels and fill in display titles
 * through a principal resolver. PermissionCheck and PermissionsCheck only return a boolean. The
 * AndThrow variants call them and, on failure, throw a SecurityException whose message carries the
 * principal's name and the requirements as JSON. The resolver helpers look up a principal by name
 * and copy its Title onto an EntityNameTitle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivimex.Authorization;
using System.Security;
using System.Json.Serialization;

namespace Brivimex.Authentication
{
    public static class Xtensions
    {
        #region PermissionCheck
        
        public static bool PermissionCheck(this IUserPrincipal @this, 
            PermissionType requiredType, 
            PermissionActionType requiredAction = PermissionActionType.Full)
        {
            // A null principal always fails, and a system principal always passes. Any other
            // principal must hold the required type with a level not below the required one by
            // enum ordering: a granted value that sorts below the required value fails.
            return @this.IsNotNull() &&
                   (@this.IsSystem ||
                    @this.Permissions.IsNotNullOrEmpty() &&
                    @this.Permissions.TryGetValue(requiredType, out var permission) &&
                    !(permission < requiredAction));
        }

        public static async Task PermissionCheckAndThrow(this IUserPrincipal @this, 
            PermissionType requiredType, 
            PermissionActionType requiredAction = PermissionActionType.Full)
        {
            if (@this.PermissionCheck(requiredType, requiredAction).IsFalse())
            {
                var requirementJsonString =
                    new
                    {
                        Type = requiredType,
                        Action = requiredAction
                    }.ToJsonString();
                throw new SecurityException($@"permission check failed by {@this?.Name} with required {requirementJsonString}");
            }
        }
        
        /// <summary>
        /// Unlike the single check, a null or empty requirement list passes for any non-null
        /// principal. Otherwise every requirement must be met by the principal's permissions.
        /// </summary>
        public static bool PermissionsCheck(
            this IUserPrincipal @this,
            IEnumerable<(PermissionType type, PermissionActionType action)> requirements)
            => @this.IsNotNull() && (
                (@this.IsSystem || requirements.IsNullOrEmpty()) || 
                 (@this.Permissions.IsNotNullOrEmpty() && 
                  requirements.All(requiredPermission => 
                      @this.Permissions.TryGetValue(requiredPermission.type, out var permission) && 
                      !(permission < requiredPermission.action))));

        public static async Task PermissionsCheckAndThrow(this IUserPrincipal @this,
            IEnumerable<(PermissionType type, PermissionActionType action)> requirements)
        {
            if (@this.PermissionsCheck(requirements).IsFalse())
            {
                // The requirements are enumerated a second time here to build the message, after
                // PermissionsCheck has already enumerated them.
                var requirementsJsonString = requirements.Select(requirement => new { Type = requirement.type, Action = requirement.action}).ToJsonString();
                throw new SecurityException($@"permission check failed by {@this?.Name} with required {requirementsJsonString}");
            }
        }
        
        #endregion
        
        /// <summary>
        /// The given name is kept as is, and Title is null when the resolver finds no principal.
        /// </summary>
        public static async Task<EntityNameTitle> ResolveAsEnityNameTitle(this IUserPrincipalResolver @this, string name)
        {
            var principal = await @this.PrincipalResolve(name);
            return new EntityNameTitle {Name = name, Title = principal?.Title};
        }
        
        public static async Task EnrichWithTitle(this IUserPrincipalResolver @this, EntityNameTitle item)
        {
            var principal = await @this.PrincipalResolve(item.Name);
            // When no principal is found, the item's existing Title is left unchanged.
            if (principal.IsNotNull())
                item.Title = principal.Title;
        }

        public static async Task EnrichWithTitle(this IUserPrincipalResolver @this, System.Collections.Generic.IEnumerable<EntityNameTitle> items)
        {
            // Items are resolved one at a time, and each lookup is awaited before the next one
            // starts.
            foreach (var item in items)
                await @this.EnrichWithTitle(item);
        }
    }
}
