/*
 * Defines arguments and responses for two unblock commands: one takes subject ids, the other
 * department ids, each with a required reason string, and both answer with SubjectDto items. Each
 * class's constructors accept no id, one id or a sequence, and pass them to the EntityIDs base.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.Subject.Dto;

namespace Brivimex.Segment.Service.Storage.Subject.Commands
{
	[Name( "subjects_unblock" )]
	public class SubjectsUnblockArguments : EntityIDs<string>
	{
		public SubjectsUnblockArguments() { }
		public SubjectsUnblockArguments( string id ) : base( id ) { }
		public SubjectsUnblockArguments( IEnumerable<string> ids ) : base( ids ) { }

		/// <summary>
		/// Required in JSON, so input without a reason or with null fails; the constructors never
		/// set it, so callers assign it after construction.
		/// </summary>
		[JsonProperty(PropertyName = "reason"), JsonRequired]
		public string Reason { get; set; }
	}

	[Name( "subjects_unblock" )]
	public class SubjectsUnblockResponse : EntityItems<SubjectDto>
	{
		public SubjectsUnblockResponse() { }
		public SubjectsUnblockResponse( SubjectDto item ) : base( item ) { }
		public SubjectsUnblockResponse( IEnumerable<SubjectDto> items ) : base( items ) { }
	}

	/// <summary>
	/// Same id-list base and required reason as SubjectsUnblockArguments, but the ids passed here
	/// are department ids.
	/// </summary>
	[Name( "subjects_unblock_by_departments_ids" )]
	public class SubjectsUnblockByDepartmentsIdsArguments : EntityIDs<string>
	{
		public SubjectsUnblockByDepartmentsIdsArguments() { }
		public SubjectsUnblockByDepartmentsIdsArguments( string id ) : base( id ) { }
		public SubjectsUnblockByDepartmentsIdsArguments( IEnumerable<string> ids ) : base( ids ) { }

		[JsonProperty( PropertyName = "reason" )]
		[JsonRequired]
		public string Reason { get; set; }
	}

	[Name( "subjects_unblock_by_departments_ids" )]
	public class SubjectsUnblockByDepartmentsIdsResponse : EntityItems<SubjectDto>
	{
		public SubjectsUnblockByDepartmentsIdsResponse() { }
		public SubjectsUnblockByDepartmentsIdsResponse( SubjectDto item ) : base( item ) { }
		public SubjectsUnblockByDepartmentsIdsResponse( IEnumerable<SubjectDto> items ) : base( items ) { }
	}
}
