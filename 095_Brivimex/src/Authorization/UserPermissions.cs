/*
 * A read-only map from permission type to action level that wraps a private dictionary. It
 * supports value equality, hashing and cloning, and is serialized through
 * UserPermissionsJsonConverter via the attribute. Instances are filled only by the constructors
 * and never change afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Brivimex.Authorization
{
    [JsonConverter(typeof(UserPermissionsJsonConverter))]
    public class UserPermissions
        : IReadOnlyDictionary<PermissionType, PermissionActionType>, IEquatable<UserPermissions>, ICloneable
    {
        private readonly Dictionary<PermissionType, PermissionActionType> _inner
            = new Dictionary<PermissionType, PermissionActionType>();

        public UserPermissions()
        {
        }

        /// <summary>
        /// When the input has duplicate types, the last pair wins: (X, Read) followed by (X, Full)
        /// keeps Full.
        /// </summary>
        public UserPermissions(
            IEnumerable<(PermissionType, PermissionActionType)> permissions)
        {
            foreach (var (permissionType, permissionActionType) in permissions)
            {
                _inner[permissionType] = permissionActionType;
            }
        }

        /// <summary>
        /// Copies entries into this instance's own dictionary, so a clone never shares storage with
        /// the source.
        /// </summary>
        private UserPermissions(UserPermissions other)
        {
            foreach (var item in other._inner)
            {
                _inner[item.Key] = item.Value;
            }
        }

        #region Implementation of IReadOnlyDictionary<out PermissionType,out PermissionActionType>

        /// <summary>
        /// Like Dictionary, this throws KeyNotFoundException for a missing type. TryGetValue is the
        /// non-throwing lookup.
        /// </summary>
        public PermissionActionType this[PermissionType key] => _inner[key];

        public IEnumerable<PermissionType> Keys => _inner.Keys;

        public IEnumerable<PermissionActionType> Values => _inner.Values;

        public int Count => _inner.Count;

        public bool ContainsKey(PermissionType key)
            => _inner.ContainsKey(key);

        public bool TryGetValue(PermissionType key, out PermissionActionType value)
            => _inner.TryGetValue(key, out value);

        public IEnumerator<KeyValuePair<PermissionType, PermissionActionType>> GetEnumerator()
            => _inner.GetEnumerator();

        // non generic enumerator
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        #endregion

        #region Implementation of IEquatable<UserPermissions>
        public bool Equals(UserPermissions other)
        {
            // A null argument compares unequal.
            if (other.IsNull())
            {
                return false;
            }
            
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Compares the key and value of each entry in the order the two dictionaries enumerate
            // them.
            return _inner.SequenceEqual(other._inner);
        }

        public override bool Equals(object obj)
        {
            return obj is UserPermissions other && Equals(other);
        }

        public override int GetHashCode()
        {
            // The hash is built from the same key/value pairs, in the same enumeration order that
            // Equals uses.
            return (int)HashCodeStable.Builder.With(
                _inner.Select(pair => (pair.Key, pair.Value)));
        }
        #endregion

        public UserPermissions Clone()
            => new UserPermissions(this);

        #region Implementation of ICloneable

        object ICloneable.Clone() => Clone();

        #endregion
    }
}
