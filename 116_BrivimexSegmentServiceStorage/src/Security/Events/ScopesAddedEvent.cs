/*
 * Event payload listing newly added scopes; its three constructors let callers pass no item, one
 * ScopeDto or a sequence to the EntityItems base.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.Security.Dto;

namespace Brivimex.Segment.Service.Storage.Security.Events
{
	[Name( SecurityAPI.Events.ScopesAdded )]
	public class ScopesAddedEvent : EntityItems<ScopeDto>
	{
		public ScopesAddedEvent() { }
		public ScopesAddedEvent( ScopeDto item ) : base( item ) { }
		public ScopesAddedEvent( IEnumerable<ScopeDto> items ) : base( items ) { }
	}
}
