/*
 * A two-part identifier, schema and name, that is written and read as "schema:name". It converts
 * implicitly from a string, from a (schema, name) tuple and back to a string. Equality compares
 * both parts, and JSON goes through ApiQualifiedNameJsonConverter.
 */
using System;
using System.Json.Serialization;
using Newtonsoft.Json;

namespace Brivimex.API
{
    [JsonConverter(typeof(ApiQualifiedNameJsonConverter))]
    public readonly struct ApiQualifiedName : IEquatable<ApiQualifiedName>
    {
        public const string Separator = ":";

        public static bool operator ==(ApiQualifiedName lhs, ApiQualifiedName rhs) => lhs.Equals(rhs);

        public static bool operator !=(ApiQualifiedName lhs, ApiQualifiedName rhs) => !lhs.Equals(rhs);

        /// <summary>
        /// Goes through Parse, so a null or whitespace string yields default, with both parts null,
        /// instead of throwing.
        /// </summary>
        public static implicit operator ApiQualifiedName(string value) => Parse(value);

        public static implicit operator string(ApiQualifiedName value) => value.ToString();

        /// <summary>
        /// Unlike the string conversion, this goes straight to the validating constructor, with no
        /// default fallback.
        /// </summary>
        public static implicit operator ApiQualifiedName(ValueTuple<string, string> value) => new ApiQualifiedName(value.Item1, value.Item2);

        public ApiQualifiedName(string schema, string name)
        {
            Schema = schema.CheckIsNotNullOrWhitespace();
            Name   = name.CheckIsNotNullOrWhitespace();
        }

        public string Schema { get; }

        public string Name { get; }

        /// <summary>
        /// "core:get" splits into schema "core" and name "get", and ToString joins them back. Empty
        /// parts become null before the constructor checks them.
        /// </summary>
        public static ApiQualifiedName Parse(string value)
        {
            if (value.IsNullOrWhitespace())
                return default;

            var (schema, name, _) = value.Split(Separator);

            return new ApiQualifiedName(schema.NullIfEmpty(), name.NullIfEmpty());
        }

        public void Deconstruct(out string schema, out string name)
        {
            schema = Schema;
            name   = Name;
        }

        public override string ToString() => new[] {Schema, Name}.JoinToString(Separator);

        #region IEquatable<ApiQualifiedName>

        public override bool Equals(object obj) => obj is ApiQualifiedName x && Equals(x);

        /// <summary>
        /// Tuple equality compares each string with the default comparer, which is ordinal and
        /// case-sensitive.
        /// </summary>
        public bool Equals(ApiQualifiedName other) => (Schema, Name).Equals((other.Schema, other.Name));

        public override int GetHashCode() => (Schema, Name).GetHashCodeStable();

        #endregion
    }
}
