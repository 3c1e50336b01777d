/*
 * Event payload announcing a subject antipassback reset, carrying SubjectDigestDto items; its Name
 * is the event constant, not the command's.
 */
using Brivimex.API;
using Brivimex.Subject;
using System.Collections.Generic;

namespace Brivimex.Segment.Territories
{
	[Name(TerritoriesServiceAPI.Events.AntipassbackSubjectsResetEvent)]
	public class AntipassbackSubjectsResetEvent : EntityItems<SubjectDigestDto>
	{
		public AntipassbackSubjectsResetEvent() { }
		public AntipassbackSubjectsResetEvent(SubjectDigestDto item) : base(item) { }
		public AntipassbackSubjectsResetEvent(IEnumerable<SubjectDigestDto> items) : base(items) { }
	}
}
