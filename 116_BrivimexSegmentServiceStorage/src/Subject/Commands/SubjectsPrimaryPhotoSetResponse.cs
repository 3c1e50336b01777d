/*
 * Response of subjects_primary_photo_set, returning SubjectPhotoDto items instead of whole
 * subjects; constructors accept no item, one item or a sequence for the EntityItems base.
 */
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.Subject.Dto;
using System.Collections.Generic;


namespace Brivimex.Segment.Service.Storage.Subject.Commands
{
	[Name( "subjects_primary_photo_set" )]
	public class SubjectsPrimaryPhotoSetResponse : EntityItems<SubjectPhotoDto>
	{
		public SubjectsPrimaryPhotoSetResponse() { }
		public SubjectsPrimaryPhotoSetResponse( SubjectPhotoDto item ) : base( item ) { }
		public SubjectsPrimaryPhotoSetResponse( IEnumerable<SubjectPhotoDto> items ) : base( items ) { }
	}
}
