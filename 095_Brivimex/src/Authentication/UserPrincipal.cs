/*
 * A user identity that is serialized to JSON under snake_case names, with custom converters for
 * permissions and scope. Equals and GetHashCode both use the same eight properties, so equal
 * principals hash alike. Clone gives a new principal with its own permissions copy. All properties
 * are settable, so equality and hash reflect the current values.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Authorization;
using Brivimex.Security;

namespace Brivimex.Authentication
{
    [Name("user_principal")]
    public class UserPrincipal : IUserPrincipal, IEquatable<UserPrincipal>, ICloneable
    {
        /// <summary>
        /// JsonRequired makes deserialization fail when "name" is missing or null.
        /// </summary>
        [JsonProperty(PropertyName = "name"), JsonRequired]
        public string                  Name       { get; set; }
        [JsonProperty(PropertyName = "title")]
        public string                  Title      { get; set; }
        [JsonProperty(PropertyName = "is_system")]
        public bool                    IsSystem   { get; set; }
        [JsonProperty("id")]
        public string                  ID         { get; set; }
        [JsonProperty("group_id")]
        public string                  GroupID    { get; set; }
        [JsonProperty("subject_id")]
        public string                  SubjectID  { get; set; }
        [JsonConverter(typeof(UserPrincipalUserPermissionsJsonConverter)), JsonProperty(PropertyName = "permissions")]
        public UserPermissions         Permissions { get; set; }
        /// <summary>
        /// Satisfies IUserPrincipal by exposing the same permissions object as a read-only
        /// dictionary, hidden from JSON.
        /// </summary>
        [JsonIgnore]
        IReadOnlyDictionary<PermissionType, PermissionActionType> IUserPrincipal.Permissions => Permissions;
        [JsonConverter(typeof(MandatorySecurityScopeJsonConverter)), JsonProperty(PropertyName = "scope")]
        public MandatorySecurityScope  Scope      { get; set; }

        #region IEquatable implementation

        /// <summary>
        /// Null gives false and the same reference gives true; otherwise strings compare ordinally.
        /// Permissions uses static object.Equals, so two nulls match, and Scope uses its ==
        /// operator.
        /// </summary>
        public bool Equals(UserPrincipal other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            return Name == other.Name
                && Title == other.Title
                && IsSystem == other.IsSystem
                && ID == other.ID
                && GroupID == other.GroupID
                && SubjectID == other.SubjectID
                && Equals(Permissions, other.Permissions)
                && Scope == other.Scope;
        }

        public override bool Equals(object obj) => Equals(obj as UserPrincipal);

        /// <summary>
        /// Combines the same members, in the same order, as Equals, through the HashCodeStable
        /// builder.
        /// </summary>
        public override int GetHashCode() => HashCodeStable.Builder
                                                          .With(Name)
                                                          .With(Title)
                                                          .With(IsSystem)
                                                          .With(ID)
                                                          .With(GroupID)
                                                          .With(SubjectID)
                                                          .With(Permissions)
                                                          .With(Scope);

        #endregion

        #region ICloneable implementation

        /// <summary>
        /// Permissions gets its own Clone, with null kept as null; the other members are assigned
        /// as they are.
        /// </summary>
        public UserPrincipal Clone()
        {
            return new UserPrincipal
                   {
                       Name        = Name,
                       Title       = Title,
                       IsSystem    = IsSystem,
                       ID          = ID,
                       GroupID     = GroupID,
                       SubjectID   = SubjectID,
                       Permissions = Permissions?.Clone(),
                       Scope       = Scope
                   };
        }

        /// <summary>
        /// The untyped ICloneable entry point returns the typed Clone result.
        /// </summary>
        object ICloneable.Clone() => Clone();

        #endregion
    }
}
