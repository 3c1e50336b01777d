/*
 * Name and title pair with value equality and copying. Equals compares both strings ordinally, and
 * GetHashCode combines the same two so equal instances hash alike. Clone returns a new instance
 * with both strings copied over.
 */
using System;
using Newtonsoft.Json;

namespace Brivimex
{
	public class EntityNameTitle : ICloneable, IEquatable<EntityNameTitle>
	{
		[JsonProperty(PropertyName = "name")]
		[JsonRequired]
		public string Name { get; set; }

		[JsonProperty(PropertyName = "title")]
		public string Title { get; set; }



		public bool Equals(EntityNameTitle other)
		{
			if (ReferenceEquals(this, other)) return true;
			if (other is null) return false;
			return this.Name == other.Name && this.Title == other.Title;
		}
		public override bool Equals(object obj)
		{
			return obj is EntityNameTitle estJson && this.Equals(estJson);
		}
		public override int GetHashCode()
		{
			return (int)System.HashCodeStable.Builder.With(this.Name).With(this.Title);
		}

		public EntityNameTitle Clone()
		{
			var result = new EntityNameTitle();

			result.Name = this.Name;
			result.Title = this.Title;

			return result;
		}

		/// <summary>
		/// The untyped ICloneable member returns the typed copy.
		/// </summary>
		object ICloneable.Clone()
		{
			return this.Clone();
		}
	}
}
