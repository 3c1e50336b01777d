/*
 * Response for entries_set, describing changes by comparing the current entry set against the old
 * one rather than echoing stored entries.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Service.Informer.Commands
{
	[Name("entries_set")]
	public class EntriesSetResponse : EntityModifications<CatalogEntry>
	{
		public EntriesSetResponse() : base()
			=> this.Changes = new List<EntityModification<CatalogEntry>>();

		/// <summary>
		/// The key selector turns Info into a string such as "help:en", so entries that share a
		/// name but differ in locale are keyed apart.
		/// </summary>
		public EntriesSetResponse(IEnumerable<CatalogEntry> current, IEnumerable<CatalogEntry> old)
			=> this.Changes = EntityModifications<CatalogEntry>
				.GetChanges(
					current,
					old,
					x => $"{x.Info.Name}:{x.Info.Locale}")
				.ToList();
	}
}
