/*
 * Pairs a tag string with a data string as a value type that compares by content. Equality, the
 * hash and the == and != operators all work over both strings. ToString renders it as "DriverTag {
 * Tag = x, Data = y }".
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace dralaria.boilerplate.data.model;
public struct DriverTag : IEquatable<DriverTag>
{
	public DriverTag(string Tag, string Data)
	{
		this.Tag = Tag;
		this.Data = Data;
	}

	public string Tag { get; set; }
	public string Data { get; set; }

	/// <summary>
	/// PrintMembers always returns true, so a space always comes before the closing brace; Tag "a"
	/// and Data "b" give "DriverTag { Tag = a, Data = b }".
	/// </summary>
	public override readonly string ToString()
	{
		var builder = new StringBuilder();
		builder.Append("DriverTag");
		builder.Append(" { ");
		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}

	private readonly bool PrintMembers(StringBuilder builder)
	{
		builder.Append("Tag = ");
		// A null Tag or Data appends nothing, leaving "Tag = , Data = ".
		builder.Append(Tag);
		builder.Append(", Data = ");
		builder.Append(Data);
		return true;
	}

	public static bool operator !=(DriverTag left, DriverTag right) => !(left == right);

	public static bool operator ==(DriverTag left, DriverTag right) => left.Equals(right);

	public override readonly int GetHashCode()
	{
		// Tag's hash is scaled before Data's is added, so swapped values usually hash differently;
		// a null string hashes to 0.
		return EqualityComparer<string>.Default.GetHashCode(Tag) * -1521134295
			+ EqualityComparer<string>.Default.GetHashCode(Data);
	}

	public override readonly bool Equals(object obj) => obj is DriverTag other && Equals(other);

	public readonly bool Equals(DriverTag other)
	{
		// The default string comparer is ordinal and case-sensitive, and two null strings count as
		// equal.
		return EqualityComparer<string>.Default.Equals(Tag, other.Tag)
			&& EqualityComparer<string>.Default.Equals(Data, other.Data);
	}

	public readonly void Deconstruct(out string Tag, out string Data)
	{
		Tag = this.Tag;
		Data = this.Data;
	}
}
