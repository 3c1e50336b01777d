using System;
using System.Json.Serialization;

using Newtonsoft.Json;

#nullable enable

namespace Brivimex
{
  /// <summary>Representation of an instance of a named entity (most often, of <see cref="Entity"/>).</summary>
  [JsonConverter(typeof(NameInstanceJsonConverter))]
  public readonly struct NameInstance
    : IEquatable<NameInstance>
  {
    /// <summary>A constant for separator between the name and instance identifier in the string representation.</summary>
    public const string Separator = ":";

    /// <summary>Name value.</summary>
    public string Name { get; }

    /// <summary>Instance ID value.</summary>
    public string? InstanceID { get; }

    #region Equality operators

    /// <summary>Same as <see cref="Equals(NameInstance)"/>.</summary>
    /// <param name="lhs">Left-hand side operand.</param>
    /// <param name="rhs">Right-hand side operand.</param>
    /// <returns><c>true</c> if left- and right-hand side operands are equal, <c>false</c> - otherwise.</returns>
    public static bool operator == (NameInstance lhs, NameInstance rhs) => lhs.Equals(rhs);

    /// <summary>Opposite of <see cref="Equals(NameInstance)"/>.</summary>
    /// <param name="lhs">Left-hand side operand.</param>
    /// <param name="rhs">Right-hand side operand.</param>
    /// <returns><c>true</c> if left- and right-hand side operands are not equal, <c>false</c> - otherwise.</returns>
    public static bool operator != (NameInstance lhs, NameInstance rhs) => lhs.Equals(rhs).IsFalse();

    #endregion Equality operators

    #region Conversion operators

    /// <summary>Conversion operator to <see cref="NameInstance"/>.</summary>
    /// <param name="value"><see cref="string"/> to convert to <see cref="NameInstance"/>.</param>
    public static implicit operator NameInstance(string value) => Parse(value);

    /// <summary>Conversion operator to <see cref="string"/>.</summary>
    /// <param name="value"><see cref="NameInstance"/> to convert to <see cref="string"/>.</param>
    public static implicit operator string(NameInstance value) => value.ToString();

    /// <summary>Conversion operator to <see cref="NameInstance"/>.</summary>
    /// <param name="value">Name and instance ID tuple to convert to <see cref="NameInstance"/>.</param>
    public static implicit operator NameInstance((string name, string? instanceID) value)
      => new NameInstance(value.name, value.instanceID);

    #endregion Conversion operators

    /// <summary>Constructor.</summary>
    /// <param name="name">Category name value.</param>
    /// <param name="instanceID">Instance ID value.</param>
    public NameInstance(string name, string? instanceID)
    {
      // No check is made here, so a null or empty name is stored as given.
      Name = name;
      InstanceID = instanceID;
    }

    /// <summary>Parses the <see cref="string"/> into <see cref="NameInstance"/>.</summary>
    /// <returns>A new <see cref="NameInstance"/> instance.</returns>
    public static NameInstance Parse(string value)
    {
      // Blank input yields the default value, whose Name is null.
      if(value.IsNullOrWhitespace()) return default;
      value.Split(Separator).Deconstruct(out var name, out var instanceID, out _);
      // Only the first two parts are used: "door:12:x" gives name "door" and instance "12". Empty
      // parts become null, so "door:" has no instance.
      return new NameInstance(name.NullIfEmpty(),
                              instanceID.NullIfEmpty());
    }

    /// <summary>Deconstructor.</summary>
    /// <param name="name">Category name value.</param>
    /// <param name="instanceID">Instance ID value.</param>
    public void Deconstruct(out string name, out string? instanceID)
    {
      name = Name;
      instanceID = InstanceID;
    }

    /// <inheritdoc/>
    public override string ToString()
      => InstanceID.IsNotNullOrEmpty()
       ? Name + Separator + InstanceID
       : Name;

    #region IEquatable<NameInstance>

    /// <inheritdoc/>
    public override bool Equals(object obj) => obj is NameInstance x && Equals(x);

    /// <inheritdoc/>
    public bool Equals(NameInstance other) => Name == other.Name && InstanceID == other.InstanceID;

    /// <inheritdoc/>
    public override int GetHashCode() => HashCodeStable.Builder
                                                       .With(Name)
                                                       .With(InstanceID);

    #endregion
  }
}
