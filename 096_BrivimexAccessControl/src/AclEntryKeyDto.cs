/*
 * Holds the three-part key of an access control list entry and defines its equality, ordering and
 * hash over identifier code, identifier type and object signature, in that order. Equals and
 * CompareTo walk the fields in the same sequence and stop at the first difference. Every
 * comparison operator delegates to them. GetHashCode combines the same three fields, which keeps
 * it consistent with Equals.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Schedule;

namespace Brivimex.AccessControl {
    /// <summary>Object that holds access control list entry's primary key.</summary>
    public class AclEntryKeyDto: IComparable<AclEntryKeyDto>, IEquatable<AclEntryKeyDto> {
        /// <summary>Identifier code.</summary>
        [JsonProperty(PropertyName = "identifier_code"), JsonRequired]
        public IdentifierCode IdentifierCode { get; set; }
        /// <summary>Identifier type.</summary>
        [JsonProperty(PropertyName = "identifier_type"), JsonRequired]
        public IdentifierType IdentifierType { get; set; }
        /// <summary>Object signature.</summary>
        [JsonProperty(PropertyName = "object_signature"), JsonRequired]
        public string ObjectSignature { get; set; }

        /// <summary>Return true if identifier code and object signature are non-empty.</summary>
        public bool IsFullyQualified => IdentifierCode.IsNotEmpty && ObjectSignature.IsNotNullOrWhitespace();

        /// <summary>Equality test.</summary>
        public static bool operator ==(AclEntryKeyDto lhs, AclEntryKeyDto rhs) => lhs.IsNull() ? rhs.IsNull() : lhs.Equals(rhs);
        /// <summary>Inequality test.</summary>
        public static bool operator !=(AclEntryKeyDto lhs, AclEntryKeyDto rhs) => (lhs == rhs).IsFalse();
        /// <summary>Order comparison using CompareTo.</summary>
        public static bool operator <(AclEntryKeyDto lhs, AclEntryKeyDto rhs) => lhs.CompareTo(rhs) < 0;
        /// <summary>Order comparison using CompareTo.</summary>
        public static bool operator >(AclEntryKeyDto lhs, AclEntryKeyDto rhs) => lhs.CompareTo(rhs) > 0;
        /// <summary>Order comparison using CompareTo.</summary>
        public static bool operator <=(AclEntryKeyDto lhs, AclEntryKeyDto rhs) => lhs.CompareTo(rhs) <= 0;
        /// <summary>Order comparison using CompareTo.</summary>
        public static bool operator >=(AclEntryKeyDto lhs, AclEntryKeyDto rhs) => lhs.CompareTo(rhs) >= 0;

        /// <summary>Ordering comparison.</summary>
        public int CompareTo(AclEntryKeyDto other) {
            // An other key that IsNull reports as absent sorts before this one.
            if (other.IsNull()) return 1;
            // Fields are compared lexicographically: the code decides first, then the type, then
            // the signature. For example, two keys with the same code and type and signatures "a"
            // and "b" reach the last step and yield a negative value.
            var comparison = Comparer<IdentifierCode>.Default.Compare(IdentifierCode, other.IdentifierCode);
            if (comparison != 0) return comparison;
            comparison = Comparer<IdentifierType>.Default.Compare(IdentifierType, other.IdentifierType);
            if (comparison != 0) return comparison;
            // Signatures use the default string comparer, so a null signature sorts before any
            // non-null one.
            return Comparer<string>.Default.Compare(ObjectSignature, other.ObjectSignature);
        }

        /// <summary>Equality and identity test.</summary>
        public bool Equals(AclEntryKeyDto other) {
            // An absent other is never equal, which also makes Equals(object) false for arguments
            // that are not keys, since the as cast turns them into null.
            if (other.IsNull()) return false;
            var equal = EqualityComparer<IdentifierCode>.Default.Equals(IdentifierCode, other.IdentifierCode);
            // Returns false as soon as one field differs, so later fields are not compared.
            if (equal.IsFalse()) return equal;
            equal = EqualityComparer<IdentifierType>.Default.Equals(IdentifierType, other.IdentifierType);
            if (equal.IsFalse()) return equal;
            // Signatures are compared with the default string equality comparer, which is ordinal
            // and treats two null signatures as equal.
            return EqualityComparer<string>.Default.Equals(ObjectSignature, other.ObjectSignature);
        }

        /// <summary>Equality and identity test.</summary>
        public override bool Equals(object obj)
            => ReferenceEquals(this, obj) || Equals(obj as AclEntryKeyDto);

        /// <summary>Return stable hash code for all properties.</summary>
        public override int GetHashCode() => (IdentifierCode, IdentifierType, ObjectSignature).GetHashCodeStable();
    }
}
