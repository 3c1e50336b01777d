/*
 * Collects validation outcomes per item: each EntityValidation pairs an item with an
 * EntityValidationResult. EntityValidations holds a list of them and reports IsValid as true only
 * when every entry's result is valid. Add appends entries, and the overloads that take no result
 * use a newly constructed EntityValidationResult.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Brivimex.Validation;

namespace Brivimex
{
	public class EntityValidation<TEntity> : EntityItem<TEntity>
	{
		public EntityValidation() { }
		
		/// <summary>
		/// Sets the inherited Item directly instead of chaining to the base constructor.
		/// </summary>
		public EntityValidation(TEntity item)
		{
			this.Item = item;
		}
		public EntityValidation(TEntity item, EntityValidationResult validationResult) : this(item)
		{
			this.Result = validationResult;
		}

		[JsonProperty(PropertyName = "result")]
		public EntityValidationResult Result { get; set; }
	}
	public class EntityValidations<TEntity>
	{
		public EntityValidations()
		{
			
		}
		public EntityValidations(TEntity item)
		{
			this.Validations = new List<EntityValidation<TEntity>>
			{
				new EntityValidation<TEntity>(item, new EntityValidationResult())
			};
		}
		public EntityValidations(TEntity item, EntityValidationResult result)
		{
			this.Validations = new List<EntityValidation<TEntity>>
			{
				new EntityValidation<TEntity>(item, result)
			};
		}
		
		public EntityValidations(EntityValidation<TEntity> item)
		{
			this.Validations = new List<EntityValidation<TEntity>>
			{
				item
			};
		}
		public EntityValidations(IEnumerable<EntityValidation<TEntity>> items)
		{
			this.Validations = new List<EntityValidation<TEntity>>(items);
		}

		[JsonProperty(PropertyName = "validations")]
		public List<EntityValidation<TEntity>> Validations { get; set; } = new List<EntityValidation<TEntity>>();


		[JsonProperty(PropertyName = "is_valid")]
		public bool IsValid
		{
			// An empty list counts as valid, and every entry needs a non-null Result or this
			// getter throws.
			get => this.Validations.All(x => x.Result.IsValid);			
		}

		
		public void Add(TEntity item, EntityValidationResult result)
		{
			this.Validations.Add(new EntityValidation<TEntity>(item, result));
		}
		public void Add(TEntity item)
		{
			this.Validations.Add(new EntityValidation<TEntity>(item, new EntityValidationResult()));
		}

	}
}
