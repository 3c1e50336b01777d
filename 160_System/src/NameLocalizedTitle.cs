/*
 * Holds a name and a localized title, serialized as "name" (required) and "title". It has value
 * equality over both fields, a hash that combines them, and a cloning copy.
 */
using System;
using Newtonsoft.Json;

namespace System
{
	public class NameLocalizedTitle :
		IEquatable<NameLocalizedTitle>,
		ICloneable
	{
		[JsonProperty(PropertyName = "name")]
		[JsonRequired]
		public string Name { get; set; }

		[JsonProperty(PropertyName = "title")]
		public LocalizedString Title { get; set; }

		public bool Equals(NameLocalizedTitle other) =>
			other.IsNull() ? false
			: this == other ? true
			: Name == other.Name
			  && Equals(this.Title, other.Title);

		public override bool Equals(object obj) => obj is NameLocalizedTitle nameLocalizedTitle ? Equals(nameLocalizedTitle) : false;

		public override int GetHashCode() => HashCodeStable
			.Builder
			.With(Name)
			.With(Title);

		/// <summary>
		/// Title is cloned, and a null title stays null, so the copy never shares a title instance
		/// with the original.
		/// </summary>
		public NameLocalizedTitle Clone() => new NameLocalizedTitle { Name = Name, Title = Title?.Clone() };

		object ICloneable.Clone() => Clone();
	}
}
