using System;
using System.Json.Serialization;

using Newtonsoft.Json;


#nullable enable

namespace Brivimex
{
  /// <summary>Descriptor of a nest-able object type (e.g., a nested within some "parent" generic containers type).</summary>
  [JsonConverter(typeof(TypeClassJsonConverter))]
  public readonly struct TypeClass
    : IEquatable<TypeClass>
  {
    /// <summary>A constant for separator between the category type and class in the string representation.</summary>
    public const string Separator = ":";

    /// <summary>Category type value.</summary>
    public string? Type { get; }

    /// <summary>Category class value.</summary>
    public string? Class { get; }

    #region Equality operators

    /// <summary>Same as <see cref="Equals(TypeClass)"/>.</summary>
    /// <param name="lhs">Left-hand side operand.</param>
    /// <param name="rhs">Right-hand side operand.</param>
    /// <returns><c>true</c> if left- and right-hand side operands are equal, <c>false</c> - otherwise.</returns>
    public static bool operator == (TypeClass lhs, TypeClass rhs) => lhs.Equals(rhs);

    /// <summary>Opposite of <see cref="Equals(TypeClass)"/>.</summary>
    /// <param name="lhs">Left-hand side operand.</param>
    /// <param name="rhs">Right-hand side operand.</param>
    /// <returns><c>true</c> if left- and right-hand side operands are not equal, <c>false</c> - otherwise.</returns>
    public static bool operator != (TypeClass lhs, TypeClass rhs) => lhs.Equals(rhs).IsFalse();

    #endregion Equality operators

    #region Conversion operators

    /// <summary>Conversion operator to <see cref="TypeClass"/>.</summary>
    /// <param name="value"><see cref="string"/> to convert to <see cref="TypeClass"/>.</param>
    public static implicit operator TypeClass(string value) => Parse(value);

    /// <summary>Conversion operator to <see cref="string"/>.</summary>
    /// <param name="value"><see cref="TypeClass"/> to convert to <see cref="string"/>.</param>
    public static implicit operator string(TypeClass value) => value.ToString();

    /// <summary>Conversion operator to <see cref="TypeClass"/>.</summary>
    /// <param name="value">Type and class tuple to convert to <see cref="TypeClass"/>.</param>
    public static implicit operator TypeClass((string type, string? @class) value)
      => new TypeClass(value.type, value.@class);

    #endregion Conversion operators

    /// <summary>Constructor.</summary>
    /// <param name="type">Category type value.</param>
    /// <param name="class">Category class value.</param>
    public TypeClass(string type, string? @class = null)
    {
      // A blank type is rejected at construction.
      Type = type.CheckIsNotNullOrWhitespace();
      // Class may be null, so a type alone is a complete value.
      Class = @class;
    }

    /// <summary>Constructor to `(string, null)`</summary>
    /// <param name="type">Category type value.</param>
    public static TypeClass Create<TType>(TType type)
      where TType : Enum
      => new TypeClass(type.ToSerializationString(), null);

    /// <summary>Constructor.</summary>
    /// <param name="type">Category type value.</param>
    /// <param name="class">Category class value.</param>
    public static TypeClass Create<TType, TClass>(TType type, TClass @class)
      where TType : Enum
      where TClass : Enum
      => new TypeClass(type.ToSerializationString(), @class.ToSerializationString());

    /// <summary>Parses the <see cref="string"/> into <see cref="TypeClass"/>.</summary>
    /// <returns>A new <see cref="TypeClass"/> instance.</returns>
    public static TypeClass Parse(string value)
    {
      // Blank input yields the default value, whose Type is null, the only way a null Type arises.
      if(value.IsNullOrWhitespace()) return default;
      value.Split(Separator).Deconstruct(out var type, out var @class, out _);
      // Only the first two parts are used: "a:b:c" gives type "a" and class "b". An empty type
      // part is passed as null and so rejected by the constructor; a leading ":" fails.
      return new TypeClass(type.NullIfEmpty(), @class.NullIfEmpty());
    }

    /// <summary>Deconstructor.</summary>
    /// <param name="type">Category type value.</param>
    /// <param name="class">Category class value.</param>
    public void Deconstruct(out string? type, out string? @class)
    {
      type = Type;
      @class = Class;
    }

    /// <inheritdoc/>
    public override string ToString()
      => Class.IsNotNullOrWhitespace()
       ? (new string[] { Type!, Class! }).JoinToString(Separator)
       : Type!;

    #region IEquatable<TypeClass>

    /// <inheritdoc/>
    public override bool Equals(object? obj) => obj is TypeClass x && Equals(x);

    /// <inheritdoc/>
    public bool Equals(TypeClass other) => Type == other.Type && Class == other.Class;

    /// <inheritdoc/>
    public override int GetHashCode() => ValueTuple.Create(Type, Class).GetHashCodeStable();

    #endregion
  }
}
