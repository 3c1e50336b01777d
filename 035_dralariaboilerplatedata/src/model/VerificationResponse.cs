/*
 * Mutable struct with value semantics written out by hand in record-struct style. It provides
 * member-wise equality, a matching hash, a readable ToString and deconstruction into its three
 * values.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace dralaria.boilerplate.data.model;
public struct VerificationResponse : IEquatable<VerificationResponse>
{
	public VerificationResponse(Guid RequestId, string DriverId, VerificationResult Result)
	{
		this.RequestId = RequestId;
		this.DriverId = DriverId;
		this.Result = Result;
	}

	public Guid RequestId { get; set; }
	public string DriverId { get; set; }
	public VerificationResult Result { get; set; }

	/// <summary>
	/// Produces text such as "VerificationResponse { RequestId = ..., DriverId = D7, Result =
	/// Denied }". A null DriverId prints as nothing.
	/// </summary>
	public override readonly string ToString()
	{
		var builder = new StringBuilder();
		builder.Append("VerificationResponse");
		builder.Append(" { ");
		// PrintMembers always returns true, so the space before the closing brace is always
		// written.
		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}

	private readonly bool PrintMembers(StringBuilder builder)
	{
		builder.Append("RequestId = ");
		builder.Append(RequestId.ToString());
		builder.Append(", DriverId = ");
		builder.Append(DriverId);
		builder.Append(", Result = ");
		builder.Append(Result.ToString());
		return true;
	}

	public static bool operator !=(VerificationResponse left, VerificationResponse right) => !(left == right);

	public static bool operator ==(VerificationResponse left, VerificationResponse right) => left.Equals(right);

	public override readonly int GetHashCode()
	{
		// Combines the three hashes with a fixed multiplier. Overflow wraps in the default
		// unchecked context, and a null DriverId contributes 0. Setting a property changes the
		// hash, so do not mutate a value while it serves as a dictionary key.
		return (EqualityComparer<Guid>.Default.GetHashCode(RequestId) * -1521134295
			+ EqualityComparer<string>.Default.GetHashCode(DriverId)) * -1521134295
			+ EqualityComparer<VerificationResult>.Default.GetHashCode(Result);
	}

	public override readonly bool Equals(object obj) => obj is VerificationResponse other && Equals(other);

	public readonly bool Equals(VerificationResponse other)
	{
		// DriverId is compared ordinally and case-sensitively, and two null ids count as equal.
		return EqualityComparer<Guid>.Default.Equals(RequestId, other.RequestId)
			&& EqualityComparer<string>.Default.Equals(DriverId, other.DriverId)
			&& EqualityComparer<VerificationResult>.Default.Equals(Result, other.Result);
	}

	/// <summary>
	/// Allows var (id, driver, result) = response; to unpack all three values at once.
	/// </summary>
	public readonly void Deconstruct(out Guid RequestId, out string DriverId, out VerificationResult Result)
	{
		RequestId = this.RequestId;
		DriverId = this.DriverId;
		Result = this.Result;
	}
}
