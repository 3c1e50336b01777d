/*
 * Event payload for entries_modified, listing the changes between current and old entry sets.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Service.Informer.Events
{
	[Name("entries_modified")]
	public class EntriesModifiedEvent : EntityModifications<CatalogEntry>
	{
		public EntriesModifiedEvent() : base()
			=> this.Changes = new List<EntityModification<CatalogEntry>>();

		/// <summary>
		/// Uses the same Name:Locale selector as EntriesSetResponse, so a name "help" in locale
		/// "de" becomes "help:de" and both change lists are keyed alike.
		/// </summary>
		public EntriesModifiedEvent(IEnumerable<CatalogEntry> current, IEnumerable<CatalogEntry> old)
			=> this.Changes = EntityModifications<CatalogEntry>
				.GetChanges(
					current,
					old,
					x => $"{x.Info.Name}:{x.Info.Locale}")
				.ToList();
	}
}
