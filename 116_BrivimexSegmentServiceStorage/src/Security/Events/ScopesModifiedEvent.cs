/*
 * Event payload describing scope changes, built by comparing a current and an old scope list.
 */
using System.Collections.Generic;
using System.Linq;
using Brivimex.Segment.Service.Storage.Security.Dto;

namespace Brivimex.Segment.Service.Storage.Security.Events
{
	[Name( SecurityAPI.Events.ScopesModified )]
	public class ScopesModifiedEvent : EntityModifications<ScopeDto>
	{
		public ScopesModifiedEvent() { }

		/// <summary>
		/// Index is the key handed to GetChanges for pairing scopes, and ToList stores the changes
		/// as a list instead of a lazy query.
		/// </summary>
		public ScopesModifiedEvent( IEnumerable<ScopeDto> current, IEnumerable<ScopeDto> old ) =>
			Changes = GetChanges( current, old, x => x.Index ).ToList();
	}
}
