/*
 * Compares two versions of an entity collection. GetChanges pairs entities by key through a full
 * outer join, passing default(TEntity) as the filler for a side with no match. Each pair becomes
 * an EntityModification, whose Type depends only on which side is non-default. SplitByType then
 * sorts a stored change list into added entities, modified pairs and removed entities.
 */
using System;
using System.Collections.Generic; using static System.Collections.Generic.Xtensions;
using System.Linq;
using Newtonsoft.Json;
using static System.Xtensions;

namespace Brivimex
{
	public static class EntityModification
	{
		public static EntityModification<TEntity> Create<TEntity>(TEntity current, TEntity old)
		{
			return new EntityModification<TEntity>
			{
				Current = current,
				Old = old,
			};
		}
	}
	public class EntityModifications<TEntity>
	{
		/// <summary>
		/// Null inputs are treated as empty. A key found on both sides is typed Modified even when
		/// the two values are equal, because Type checks only for default values.
		/// </summary>
		public static IEnumerable<EntityModification<TEntity>> GetChanges<TKey>
		(
			IEnumerable<TEntity> entitiesCurrent,
			IEnumerable<TEntity> entitiesOld,
			Func<TEntity, TKey> keySelector
		)
		{
			return entitiesCurrent.EmptyIfNull().JoinFull
			(
				entitiesOld.EmptyIfNull(),
				keySelector, keySelector,
				(current, old) => new EntityModification<TEntity>
				{
					Current = current,
					Old = old
				},
				default(TEntity), default(TEntity)
			);
		}
		
		
		[JsonProperty(PropertyName = "changes")]
		public List<EntityModification<TEntity>> Changes { get; set; } = new List<EntityModification<TEntity>>();
		
		/// <summary>
		/// Changes (a, null), (b1, b0), (null, c) and (null, null) give Added [a], Modified [(b1,
		/// b0)] and Removed [c]. The last pair is Undefined and is dropped.
		/// </summary>
		public (List<TEntity> Added, List<EntityModification<TEntity>> Modified, List<TEntity> Removed) SplitByType()
		{
			// Each list is sized for the whole change count, the most any one list can receive.
			var add = new List<EntityModification<TEntity>>(this.Changes.Count);
			var mod = new List<EntityModification<TEntity>>(this.Changes.Count);
			var del = new List<EntityModification<TEntity>>(this.Changes.Count);

			foreach (var modification in this.Changes)
			{
				List<EntityModification<TEntity>> sink = default;

				switch (modification.Type)
				{
				case EntityModificationType.Added:
					sink = add;
					break;
				case EntityModificationType.Modified:
					sink = mod;
					break;
				case EntityModificationType.Removed:
					sink = del;
					break;
				default:
					break;
				}

				// An Undefined change leaves sink null, so it is skipped.
				sink?.Add(modification);
			}

			return
			(
				add.Select(modification => modification.Current).ToList(),
				mod,
				del.Select(modification => modification.Old).ToList()
			);
		}

	}

	public class EntityModification<TEntity>
	{
		[JsonProperty(PropertyName = "current")]
		public TEntity Current {get; set; }

		[JsonProperty(PropertyName = "old")]
		public TEntity Old {get; set; }

		/// <summary>
		/// Type is derived on every read and is not serialized, so the JSON carries only current
		/// and old.
		/// </summary>
		[JsonIgnore]
		public EntityModificationType Type
		{
			get
			{
				// For value types the default counts as absent, so an int entity of 0 on both
				// sides reads as Undefined.
				var isCurr = object.Equals(Current, default(TEntity)).IsFalse();
				var isOld = object.Equals(Old, default(TEntity)).IsFalse();


				if (isCurr && isOld) return EntityModificationType.Modified;
				else if (isCurr) return EntityModificationType.Added;
				else if (isOld) return EntityModificationType.Removed;

				else return EntityModificationType.Undefined;
			}
		}
		
	}
}
