/*
 * Defines request and response shapes for two subject query commands. subjects_query takes an
 * EntityQuery over SubjectFilter and answers with a page of SubjectDto, while subjects_query_ql
 * takes pagination, sort, filter and a field set and answers with a page of SubjectDtoQl. The
 * arguments and response of each command share one Name value.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Authorization;
using Brivimex.Segment.Service.Storage.Subject.Dto;
using Brivimex.Segment.Service.Storage.Subject.DtoQl;
using Brivimex.Segment.Service.Storage.Subject.Filters;

namespace Brivimex.Segment.Service.Storage.Subject.Commands
{
	[Name( "subjects_query" )]
	public class SubjectsQueryArguments : EntityQuery<SubjectFilter>
	{
		/// <summary>
		/// Optional flag with no JsonRequired, so it stays false when the key is absent.
		/// </summary>
		[JsonProperty( PropertyName = "include_custom_fields_schema" )]
		public bool IncludeCustomFieldsSchema { get; set; }
	}

	[Name( "subjects_query" )]
	public class SubjectsQueryResponse : EntityPageItems<SubjectDto>
	{
		public SubjectsQueryResponse() { }
		public SubjectsQueryResponse( SubjectDto item ) : base( item ) { }
		public SubjectsQueryResponse( IEnumerable<SubjectDto> items ) : base( items ) { }
		/// <summary>
		/// totalCount is passed apart from items, so it can differ from the number of items in this
		/// page.
		/// </summary>
		public SubjectsQueryResponse( IEnumerable<SubjectDto> items, int totalCount, Pagination pagination ) : base( items, totalCount, pagination ) { }
	}
	
	[Name( "subjects_query_ql" )]
	public class SubjectsQueryQlArguments : EntityQueryQl<SubjectFilter>
	{
		public SubjectsQueryQlArguments() { }
		/// <summary>
		/// Forwards pagination, sort, filter and fieldSet unchanged to the EntityQueryQl base.
		/// </summary>
		public SubjectsQueryQlArguments( Pagination pagination, Sort sort, SubjectFilter filter, string fieldSet ) : base( pagination, sort, filter, fieldSet ) { }
	}

	[Name( "subjects_query_ql" )]
	public class SubjectsQueryQlResponse : EntityPageItems<SubjectDtoQl>
	{
		public SubjectsQueryQlResponse() { }
		public SubjectsQueryQlResponse( SubjectDtoQl item ) : base( item ) { }
		public SubjectsQueryQlResponse( IEnumerable<SubjectDtoQl> items ) : base( items ) { }
		public SubjectsQueryQlResponse( IEnumerable<SubjectDtoQl> items, int totalCount, Pagination pagination ) : base( items, totalCount, pagination ) { }
	}
}
