/*
 * Event payload holding the security settings before and after a change, built either from the two
 * values or by copying them from an existing EntityModification.
 */
using Brivimex.Segment.Service.Storage.Security.Dto;

namespace Brivimex.Segment.Service.Storage.Security.Events
{
	[Name( SecurityAPI.Events.SecuritySettingsModified )]
	public class SecuritySettingsModifiedEvent : EntityModification<SecuritySettingsDto>
	{
		public SecuritySettingsModifiedEvent() { }

		public SecuritySettingsModifiedEvent( SecuritySettingsDto current, SecuritySettingsDto old )
		{
			Current = current;
			Old = old;
		}

		/// <summary>
		/// Copies only Current and Old; a null modification throws on the first dereference.
		/// </summary>
		public SecuritySettingsModifiedEvent( EntityModification<SecuritySettingsDto> modification )
		{
			Current = modification.Current;
			Old = modification.Old;
		}
	}
}
