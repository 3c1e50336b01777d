/*
 * Holds a named value of any type, serialized as "name" (required) and "value". Equality and
 * hashing combine both fields. Clone deep-copies Value only when it implements ICloneable and
 * otherwise copies the same reference or struct.
 */
using Newtonsoft.Json;

namespace System
{
	public class NameValuePair<TValue> :
		IEquatable<NameValuePair<TValue>>,
		ICloneable
	{
		[JsonProperty(PropertyName = "name")]
		[JsonRequired]
		public string Name { get; set; }

		[JsonProperty(PropertyName = "value")]
		public TValue Value { get; set; }

		public bool Equals(NameValuePair<TValue> other) =>
			other.IsNull() ? false
			: this == other ? true
			: Name == other.Name
			  && Equals(this.Value, other.Value);

		public override bool Equals(object obj) => obj is NameValuePair<TValue> nameValuePair ? Equals(nameValuePair) : false;

		public override int GetHashCode() => HashCodeStable
			.Builder
			.With(Name)
			.With(Value);

		public NameValuePair<TValue> Clone() => new NameValuePair<TValue>
		{
			Name = Name,
			Value = Value is ICloneable clonable
				? (TValue)clonable.Clone()
				: Value
		};

		object ICloneable.Clone() => Clone();
	}
}
