/*
 * Carries one verification request: a Guid, a driver id, an identifier of type T and a person uid.
 * The struct compares by value over all four fields, in that order. T's own equality and hash are
 * reached through EqualityComparer<T>.Default. ToString and Deconstruct expose the fields in
 * constructor order.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace dralaria.boilerplate.data.model;
public struct VerificationRequest<T> : IEquatable<VerificationRequest<T>>
  where T: IIdentifier
{
	public VerificationRequest(Guid RequestId, string DriverId, T Identifier, string PersonUid)
	{
		this.RequestId = RequestId;
		this.DriverId = DriverId;
		this.Identifier = Identifier;
		this.PersonUid = PersonUid;
	}

	public Guid RequestId { get; set; }
	public string DriverId { get; set; }
	public T Identifier { get; set; }
	public string PersonUid { get; set; }

	/// <summary>
	/// The output looks like "VerificationRequest { RequestId = …, DriverId = d1, Identifier = …,
	/// PersonUid = p1 }", with a trailing space before the brace.
	/// </summary>
	public override readonly string ToString()
	{
		var builder = new StringBuilder();
		builder.Append("VerificationRequest");
		builder.Append(" { ");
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
		builder.Append(", Identifier = ");
		// Append(object) writes Identifier's ToString text, or nothing if it is a null reference.
		builder.Append(Identifier);
		builder.Append(", PersonUid = ");
		builder.Append(PersonUid);
		return true;
	}

	public static bool operator !=(VerificationRequest<T> left, VerificationRequest<T> right) => !(left == right);

	public static bool operator ==(VerificationRequest<T> left, VerificationRequest<T> right) => left.Equals(right);

	public override readonly int GetHashCode()
	{
		// The hash is folded left to right: the running value is multiplied by the constant, then
		// the next field's hash is added. Field order therefore affects the result, and null
		// fields contribute 0.
		return ((EqualityComparer<Guid>.Default.GetHashCode(RequestId) * -1521134295
			+ EqualityComparer<string>.Default.GetHashCode(DriverId)) * -1521134295
			+ EqualityComparer<T>.Default.GetHashCode(Identifier)) * -1521134295
			+ EqualityComparer<string>.Default.GetHashCode(PersonUid);
	}

	public override readonly bool Equals(object obj) => obj is VerificationRequest<T> other && Equals(other);

	public readonly bool Equals(VerificationRequest<T> other)
	{
		// The check stops at the first field that differs, and the Guid is compared first.
		return EqualityComparer<Guid>.Default.Equals(RequestId, other.RequestId)
			&& EqualityComparer<string>.Default.Equals(DriverId, other.DriverId)
			&& EqualityComparer<T>.Default.Equals(Identifier, other.Identifier)
			&& EqualityComparer<string>.Default.Equals(PersonUid, other.PersonUid);
	}

	/// <summary>
	/// The outputs follow constructor order, so var (id, driver, ident, person) = request; fills
	/// them positionally.
	/// </summary>
	public readonly void Deconstruct(out Guid RequestId, out string DriverId, out T Identifier, out string PersonUid)
	{
		RequestId = this.RequestId;
		DriverId = this.DriverId;
		Identifier = this.Identifier;
		PersonUid = this.PersonUid;
	}
}
