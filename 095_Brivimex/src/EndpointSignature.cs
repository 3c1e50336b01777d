/*
 * Identifies an endpoint by node, namespace, name and optional details: the parts of an
 * EndpointAddress without the operation. Parse and ToString use the address layout with an empty
 * fourth slot. A full address string therefore parses into its signature, and a signature's text
 * keeps its details after an empty operation position.
 */
using System.Json.Serialization;
using System; using static System.Xtensions;
using System.Collections.Generic; using static System.Collections.Generic.Xtensions;
using System.Linq;
using Newtonsoft.Json;

namespace Brivimex
{
	[JsonConverter(typeof(EndpointSignatureJsonConverter))]
	public readonly struct EndpointSignature : IEquatable<EndpointSignature>
	{
		public const string Separator = "/";
		public const string SinglePartWildcard = "+";
		public const string MultiplePartWildcard = "#";
		
		public static bool operator ==(EndpointSignature lhs, EndpointSignature rhs) => lhs.Equals(rhs);
		public static bool operator !=(EndpointSignature lhs, EndpointSignature rhs) => lhs.Equals(rhs).IsFalse();

		public static implicit operator EndpointSignature(string value) => Parse(value);
		public static implicit operator string(EndpointSignature value) => value.ToString();

		public static implicit operator EndpointSignature((string node, string @namespace, string name) value) => new EndpointSignature(value.node, value.@namespace, value.name, null);
		public static implicit operator EndpointSignature((string node, string @namespace, string name, string details) value) => new EndpointSignature(value.node, value.@namespace, value.name, value.details);

		public EndpointSignature(string node, string @namespace, string name, string details = null)
		{
			this.Node = node;
			this.Namespace = @namespace;
			this.Name = name;
			this.Details = details;
		}

		public string Node { get; }
		public string Namespace { get; }
		public string Name { get; }
		public string Details { get; }

		public static EndpointSignature Parse(string value)
		{
			if (value.IsNullOrWhitespace()) return default;

			// The fourth segment is discarded: "n1/ns/dev/state/a/b" yields details "a/b" and
			// drops "state".
			var (node, @namespace, name, _, tail) = value.Split("/");

			return new EndpointSignature(node.NullIfEmpty(), @namespace.NullIfEmpty(), name.NullIfEmpty(), tail.JoinToString("/").NullIfEmpty());
		}

		public void Deconstruct(out string node, out string @namespace, out string name)
		{
			node = this.Node;
			@namespace = this.Namespace;
			name = this.Name;
		}
		public void Deconstruct(out string node, out string @namespace, out string name, out string details)
		{
			node = this.Node;
			@namespace = this.Namespace;
			name = this.Name;
			details = this.Details;
		}

		/// <summary>
		/// The default entry reserves the operation slot. After trailing nulls are skipped and the
		/// order is restored, any remaining nulls print as empty strings. Node "n1", namespace
		/// "ns", name "dev" and details "a/b" give "n1/ns/dev//a/b", which Parse reads back
		/// unchanged; without details the result is "n1/ns/dev".
		/// </summary>
		public override string ToString() =>
			new[] { this.Details, default, this.Name, this.Namespace, this.Node }
			.SkipWhile(x => x.IsNull()).Reverse().Select(x => x ?? string.Empty)
			.JoinToString("/");

		public override bool Equals(object obj)
		{
			return obj is EndpointSignature ep && this.Equals(ep);
		}

		public bool Equals(EndpointSignature other)
		{
			// All four parts must match by ordinal, case-sensitive string equality, and null
			// matches only null. GetHashCode combines the same four values.
			return this.Node == other.Node && this.Namespace == other.Namespace && this.Name == other.Name && this.Details == other.Details;
		}

		public override int GetHashCode()
		{
			return (this.Node, this.Namespace, this.Name, this.Details).GetHashCodeStable();
		}
	}
}
