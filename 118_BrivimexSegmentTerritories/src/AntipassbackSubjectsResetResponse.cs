/*
 * Reply to the subject antipassback reset command, carrying SubjectDigestDto items; it shares the
 * command's Name with the arguments class, which pairs request and reply.
 */
using Brivimex.API;
using Brivimex.Subject;
using System.Collections.Generic;

namespace Brivimex.Segment.Territories
{
	[Name(TerritoriesServiceAPI.Commands.AntipassbackSubjectsReset)]
	public class AntipassbackSubjectsResetResponse : EntityItems<SubjectDigestDto>
	{
		public AntipassbackSubjectsResetResponse() { }
		public AntipassbackSubjectsResetResponse(SubjectDigestDto item) : base(item) { }
		public AntipassbackSubjectsResetResponse(IEnumerable<SubjectDigestDto> items) : base(items) { }
	}
}
