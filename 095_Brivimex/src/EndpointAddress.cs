/*
 * Represents an endpoint address as an EndpointSignature plus an operation name. It converts to
 * and from the slash-separated text "node/namespace/name/operation/details". Parse fills the four
 * leading slots from the split string and rejoins everything after them as the details. ToString
 * writes the parts back in the same order and drops trailing empty slots.
 * EndpointAddressStructural holds the same five parts as an object with the details split into a
 * list, and EndpointOperation names the operation strings.
 */
using System.Json.Serialization;
using System; using static System.Xtensions;
using System.Collections.Generic; using static System.Collections.Generic.Xtensions;
using System.Linq;
using Newtonsoft.Json;

namespace Brivimex
{
	/// <summary>
	/// JSON reading and writing of this struct goes through EndpointAddressJsonConverter rather
	/// than property by property.
	/// </summary>
	[JsonConverter(typeof(EndpointAddressJsonConverter))]
	public readonly struct EndpointAddress : IEquatable<EndpointAddress>
	{
		public static bool operator ==(EndpointAddress lhs, EndpointAddress rhs) => lhs.Equals(rhs);
		public static bool operator !=(EndpointAddress lhs, EndpointAddress rhs) => lhs.Equals(rhs).IsFalse();

		/// <summary>
		/// Conversion from a string goes through Parse, so a null or whitespace string becomes the
		/// default address with every part null.
		/// </summary>
		public static implicit operator EndpointAddress(string value) => Parse(value);
		public static implicit operator string(EndpointAddress value) => value.ToString();

		public static implicit operator EndpointAddress((EndpointSignature signature, string operation) value) => new EndpointAddress(value.signature, value.operation);
		public static implicit operator EndpointAddress((string node, string @namespace, string name, string operation) value) => new EndpointAddress(value.node, value.@namespace, value.name, value.operation, null);
		public static implicit operator EndpointAddress((string node, string @namespace, string name, string operation, string details) value) => new EndpointAddress(value.node, value.@namespace, value.name, value.operation, value.details);

		public EndpointAddress(EndpointSignature signature, string operation)
		{
			this.Signature = signature;
			this.Operation = operation;
		}

		public EndpointAddress(string node, string @namespace, string name, string operation, string details = null)
		{
			this.Signature = new EndpointSignature(node, @namespace, name, details);
			this.Operation = operation;
		}

		public EndpointSignature Signature { get; }
		public string Operation { get; }

		public static EndpointAddress Parse(string value)
		{
			// Blank input returns default without splitting, so a blank string converts to an
			// address equal to default(EndpointAddress).
			if (value.IsNullOrWhitespace()) return default;

			// Parts beyond the fourth land in tail: for "n1/ns/dev/state/a/b" node is "n1",
			// operation is "state" and tail holds "a" and "b", which rejoin into details "a/b".
			// Empty segments become null through NullIfEmpty, so "n1//dev" gives a null namespace.
			var (node, @namespace, name, operation, tail) = value.Split("/");

			return new EndpointAddress(node.NullIfEmpty(), @namespace.NullIfEmpty(), name.NullIfEmpty(), operation.NullIfEmpty(), tail.JoinToString("/").NullIfEmpty());
		}

		public void Deconstruct(out EndpointSignature signature, out string operation)
		{
			signature = this.Signature;
			operation = this.Operation;
		}
		public void Deconstruct(out string node, out string @namespace, out string name, out string operation, out string details)
		{
			node = this.Signature.Node;
			@namespace = this.Signature.Namespace;
			name = this.Signature.Name;
			operation = this.Operation;
			details = this.Signature.Details;
		}

		/// <summary>
		/// The parts are listed in reverse so that SkipWhile drops trailing null parts, and Reverse
		/// then restores the order. For example, node "n1" and namespace "ns" with nothing else
		/// gives "n1/ns". Unlike EndpointSignature.ToString, nulls between set parts are not
		/// replaced with empty strings here.
		/// </summary>
		public override string ToString() => new[] { this.Signature.Details, this.Operation, this.Signature.Name, this.Signature.Namespace, this.Signature.Node }
			.SkipWhile(x => x.IsNull()).Reverse()
			.JoinToString("/");

		public override bool Equals(object obj)
		{
			return obj is EndpointAddress ep && this.Equals(ep);
		}

		public bool Equals(EndpointAddress other)
		{
			// Compares the whole signature, then the operation with ordinal string equality.
			// GetHashCode combines the same two values, so equal addresses hash alike.
			return this.Signature == other.Signature && this.Operation == other.Operation;
		}

		public override int GetHashCode()
		{
			return (this.Signature, this.Operation).GetHashCodeStable();
		}
	}

	/// <summary>
	/// Flat object form for JSON with each part as a named property. The constructor splits the
	/// details at "/" into a list and ToEndpointAddress joins them back, so "a/b" round-trips
	/// through ["a","b"].
	/// </summary>
	public class EndpointAddressStructural
	{
		public EndpointAddressStructural() { }
		public EndpointAddressStructural(EndpointAddress address)
		{
			this.Node = address.Signature.Node;
			this.Namespace = address.Signature.Namespace;
			this.Name = address.Signature.Name;
			this.Operation = address.Operation;
			// Null details stay a null list rather than becoming an empty one.
			this.Details = address.Signature.Details?.Split("/").ToList();
		}

		[JsonProperty(PropertyName = "node")]
		public string Node { get; set; }

		[JsonProperty(PropertyName = "namespace")]
		public string Namespace { get; set; }

		[JsonProperty(PropertyName = "name")]
		public string Name { get; set; }

		[JsonProperty(PropertyName = "operation")]
		public string Operation { get; set; }

		[JsonProperty(PropertyName = "details")]
		public List<string> Details { get; set; }

		public EndpointAddress ToEndpointAddress()
		{
			return (this.Node, this.Namespace, this.Name, this.Operation, this.Details?.JoinToString("/"));
		}
	}

	public static class EndpointOperation
	{
		public const string Command = "command";

		public const string Event = "event";
		public const string VerbalizedEvent = "verbalized_event";

		public const string State = "state";

		public const string Statistics = "stat";
		public const string Log = "log";
		public const string Reply = "reply";
		public const string Beacon = "beacon";
		public const string Information = "info";
		public const string Arguments = "args";
		public const string Configuration = "config";

		/// <summary>
		/// Gathers the eleven constants above; a constant added above is absent from All until it
		/// is listed here.
		/// </summary>
		public static readonly string[] All = new[]
		{
			Command,
			Event,
			VerbalizedEvent,
			State,
			Statistics,
			Log,
			Reply,
			Beacon,
			Information,
			Arguments,
			Configuration
		};
	}
}
