/*
 * Defines the request and response message types for the department commands. Each class is tagged
 * with a command name, and an arguments class and its response share the same Name string.
 * Id-based requests reuse EntityIDs<string>, item payloads reuse EntityItems, and paged results
 * reuse EntityPageItems with a total count and pagination. The modify response builds its change
 * list from the current and old departments. Every class has a parameterless constructor, and most
 * also accept a single value or a sequence.
 */
using System.Linq;
using Newtonsoft.Json;
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.AccessGroup.Dto;

namespace Brivimex.Segment.Service.Storage.Department.Commands
{
	//DepartmentsActiveAccessGroupsGetArguments
	[Name("departments_active_access_groups_get")]
	public class DepartmentsActiveAccessGroupsGetArguments : EntityIDs<string>
	{
		/// <summary>
		/// Takes department ids; a caller with one id can use the string overload instead of
		/// wrapping it in a list, and both overloads pass straight to EntityIDs.
		/// </summary>
		public DepartmentsActiveAccessGroupsGetArguments() : base() { }
		public DepartmentsActiveAccessGroupsGetArguments(string id) : base(id) { }
		public DepartmentsActiveAccessGroupsGetArguments(IEnumerable<string> ids) : base(ids) { }
	}

	//DepartmentsActiveAccessGroupsGetResponse
	[Name("departments_active_access_groups_get")]
	public class DepartmentsActiveAccessGroupsResponse : EntityItems<ActiveAccessGroupsDto>
	{
		/// <summary>
		/// The class name has no Get, but its Name string is the same as the arguments class above,
		/// and its items are ActiveAccessGroupsDto from the AccessGroup namespace.
		/// </summary>
		public DepartmentsActiveAccessGroupsResponse() : base() { }
		public DepartmentsActiveAccessGroupsResponse(ActiveAccessGroupsDto dto) : base(dto) { }
		public DepartmentsActiveAccessGroupsResponse(IEnumerable<ActiveAccessGroupsDto> dtos) : base(dtos) { }
	}

	//DepartmentsAddArguments
	[Name("departments_add")]
	public class DepartmentsAddArguments : EntityItems<Dto.DepartmentAddDto>
	{
		/// <summary>
		/// Add takes DepartmentAddDto payloads, while its response below returns DepartmentDto
		/// items, a different type.
		/// </summary>
		public DepartmentsAddArguments() : base() { }
		public DepartmentsAddArguments(Dto.DepartmentAddDto item) : base(item) { }
		public DepartmentsAddArguments(IEnumerable<Dto.DepartmentAddDto> items) : base(items) { }
	}

	//DepartmentsAddResponse
	[Name("departments_add")]
	public class DepartmentsAddResponse : EntityItems<Dto.DepartmentDto>
	{
		public DepartmentsAddResponse() : base() { }
		public DepartmentsAddResponse(Dto.DepartmentDto item) : base(item) { }
		public DepartmentsAddResponse(IEnumerable<Dto.DepartmentDto> items) : base(items) { }
	}

	//DepartmentsDeleteAnalyzeArguments
	[Name("departments_delete_analyze")]
	public class DepartmentsDeleteAnalyzeArguments : EntityIDs<string>
	{
		/// <summary>
		/// Delete analyze takes the same id list shape as delete but answers with
		/// DepartmentDeleteAnalyzeDto items instead of departments.
		/// </summary>
		public DepartmentsDeleteAnalyzeArguments() : base() { }

		public DepartmentsDeleteAnalyzeArguments(string id) : base(id) { }

		public DepartmentsDeleteAnalyzeArguments(IEnumerable<string> ids) : base(ids) { }
	}

	//DepartmentsDeleteAnalyzeResponse
	[Name("departments_delete_analyze")]
	public class DepartmentsDeleteAnalyzeResponse : EntityItems<Dto.DepartmentDeleteAnalyzeDto>
	{
		public DepartmentsDeleteAnalyzeResponse() : base() { }

		public DepartmentsDeleteAnalyzeResponse(Dto.DepartmentDeleteAnalyzeDto dto) : base(dto) { }

		public DepartmentsDeleteAnalyzeResponse(IEnumerable<Dto.DepartmentDeleteAnalyzeDto> dtos) : base(dtos) { }
	}

	//DepartmentsDeleteArguments
	[Name("departments_delete")]
	public class DepartmentsDeleteArguments : EntityIDs<string>
	{
		public DepartmentsDeleteArguments() : base() { }

		public DepartmentsDeleteArguments(string id) : base(id) { }

		public DepartmentsDeleteArguments(IEnumerable<string> ids) : base(ids) { }
	}

	//DepartmentsDeleteResponse
	[Name("departments_delete")]
	public class DepartmentsDeleteResponse : EntityItems<Dto.DepartmentDto>
	{
		/// <summary>
		/// Delete returns DepartmentDto items, the same item type as get.
		/// </summary>
		public DepartmentsDeleteResponse() : base() { }

		public DepartmentsDeleteResponse(Dto.DepartmentDto dto) : base(dto) { }

		public DepartmentsDeleteResponse(IEnumerable<Dto.DepartmentDto> dtos) : base(dtos) { }
	}

	//DepartmentsGetArguments
	[Name("departments_get")]
	public class DepartmentsGetArguments : EntityIDs<string>
	{
		public DepartmentsGetArguments() : base() { }

		public DepartmentsGetArguments(string id) : base(id) { }

		public DepartmentsGetArguments(IEnumerable<string> ids) : base(ids) { }
	}

	//DepartmentsGetByChildrenIdsArguments
	[Name("departments_get_by_children_ids")]
	public class DepartmentsGetByChildrenIdsArguments : EntityIDs<string>
	{
		/// <summary>
		/// The children and parent lookups have identical shapes, taking plain ids and returning
		/// DepartmentDto items; only the class and the Name string distinguish them.
		/// </summary>
		public DepartmentsGetByChildrenIdsArguments() : base() { }

		public DepartmentsGetByChildrenIdsArguments(string id) : base(id) { }

		public DepartmentsGetByChildrenIdsArguments(IEnumerable<string> ids) : base(ids) { }
	}

	//DepartmentsGetByChildrenIdsResponse
	[Name("departments_get_by_children_ids")]
	public class DepartmentsGetByChildrenIdsResponse : EntityItems<Dto.DepartmentDto>
	{
		public DepartmentsGetByChildrenIdsResponse() : base() { }

		public DepartmentsGetByChildrenIdsResponse(Dto.DepartmentDto dto) : base(dto) { }

		public DepartmentsGetByChildrenIdsResponse(IEnumerable<Dto.DepartmentDto> dtos) : base(dtos) { }
	}

	//DepartmentsGetByParentIdsArguments
	[Name("departments_get_by_parents_ids")]
	public class DepartmentsGetByParentIdsArguments : EntityIDs<string>
	{
		/// <summary>
		/// The Name string reads parents_ids while the class says ParentIds; the string as written
		/// is the command name.
		/// </summary>
		public DepartmentsGetByParentIdsArguments() : base() { }

		public DepartmentsGetByParentIdsArguments(string id) : base(id) { }

		public DepartmentsGetByParentIdsArguments(IEnumerable<string> ids) : base(ids) { }
	}

	//DepartmentsGetByParentIdsResponse
	[Name("departments_get_by_parents_ids")]
	public class DepartmentsGetByParentIdsResponse : EntityItems<Dto.DepartmentDto>
	{
		public DepartmentsGetByParentIdsResponse() : base() { }

		public DepartmentsGetByParentIdsResponse(Dto.DepartmentDto dto) : base(dto) { }

		public DepartmentsGetByParentIdsResponse(IEnumerable<Dto.DepartmentDto> dtos) : base(dtos) { }
	}

	//DepartmentsGetResponse
	[Name("departments_get")]
	public class DepartmentsGetResponse : EntityItems<Dto.DepartmentDto>
	{
		public DepartmentsGetResponse() : base() { }

		public DepartmentsGetResponse(Dto.DepartmentDto item) : base(item) { }

		public DepartmentsGetResponse(IEnumerable<Dto.DepartmentDto> items) : base(items) { }
	}

	//DepartmentsListArguments
	[Name("departments_list")]
	public class DepartmentsListArguments
	{
		/// <summary>
		/// This class does not derive from an entity base, so base() is the object constructor, and
		/// Pagination stays null when this overload is used.
		/// </summary>
		public DepartmentsListArguments() : base() { }

		public DepartmentsListArguments(Pagination pagination) : base()
		{
			this.Pagination = pagination;
		}

		/// <summary>
		/// Pagination is the only payload of this class and is serialized under the lowercase key
		/// pagination.
		/// </summary>
		[JsonProperty(PropertyName = "pagination")]
		public Pagination Pagination { get; set; }
	}

	//DepartmentsListResponse
	[Name("departments_list")]
	public class DepartmentsListResponse : EntityPageItems<Dto.DepartmentDigestDto>
	{
		/// <summary>
		/// List returns DepartmentDigestDto items rather than the full DepartmentDto used by get
		/// and query.
		/// </summary>
		public DepartmentsListResponse() : base() { }

		public DepartmentsListResponse(Dto.DepartmentDigestDto item) : base(item) { }

		public DepartmentsListResponse(IEnumerable<Dto.DepartmentDigestDto> items) : base(items) { }

		/// <summary>
		/// Only this overload hands a total count and a pagination to the base together with the
		/// items; the other overloads pass items alone.
		/// </summary>
		public DepartmentsListResponse(IEnumerable<Dto.DepartmentDigestDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination) { }
	}

	//DepartmentsModifyArguments
	[Name("departments_modify")]
	public class DepartmentsModifyArguments : EntityItems<Dto.DepartmentModifyDto>
	{
		/// <summary>
		/// Modify takes DepartmentModifyDto payloads and answers with an EntityModifications of
		/// DepartmentDto.
		/// </summary>
		public DepartmentsModifyArguments() : base() { }

		public DepartmentsModifyArguments(Dto.DepartmentModifyDto item) : base(item) { }

		public DepartmentsModifyArguments(IEnumerable<Dto.DepartmentModifyDto> items) : base(items) { }
	}

	//DepartmentsModifyResponse
	[Name("departments_modify")]
	public class DepartmentsModifyResponse : EntityModifications<Dto.DepartmentDto>
	{
		/// <summary>
		/// Of the two constructors in this class, only the two-sequence one fills Changes.
		/// </summary>
		public DepartmentsModifyResponse() : base() { }

		/// <summary>
		/// Takes the departments after the modification first and before it second, and GetChanges
		/// receives x =&gt; x.Id as the key, so entries of the two sequences are matched through
		/// their Id values.
		/// </summary>
		public DepartmentsModifyResponse(IEnumerable<Dto.DepartmentDto> current, IEnumerable<Dto.DepartmentDto> old) : base()
		{
			// ToList evaluates the changes at construction, so later reads of Changes use a fixed
			// list rather than re-running the comparison over the inputs.
			this.Changes = GetChanges(current, old, x => x.Id).ToList();
		}
	}

	//DepartmentsQueryArguments
	[Name("departments_query")]
	public class DepartmentsQueryArguments : EntityQuery<Filters.DepartmentFilter>
	{
		/// <summary>
		/// Query arguments carry a DepartmentFilter through EntityQuery, and the parameterless
		/// constructor is the only one this class declares.
		/// </summary>
		public DepartmentsQueryArguments() : base() { }
	}

	//DepartmentsQueryQlArguments
	[Name("departments_query_ql")]
	public class DepartmentsQueryQlArguments : EntityQueryQl<Filters.DepartmentFilter>
	{
		public DepartmentsQueryQlArguments() : base() { }

		/// <summary>
		/// Passes pagination, sort, filter and the fieldSet string straight to EntityQueryQl.
		/// </summary>
		public DepartmentsQueryQlArguments(Pagination pagination, Sort sort, Filters.DepartmentFilter filter, string fieldSet) : base(pagination, sort, filter, fieldSet) { }
	}

	//DepartmentsQueryQlResponse
	[Name("departments_query_ql")]
	public class DepartmentsQueryQlResponse : EntityPageItems<DtoQl.DepartmentDtoQl>
	{
		/// <summary>
		/// The QL query pages DepartmentDtoQl items, a different item type from the DepartmentDto
		/// returned by the plain query.
		/// </summary>
		public DepartmentsQueryQlResponse() : base() { }

		public DepartmentsQueryQlResponse(DtoQl.DepartmentDtoQl item) : base(item) { }

		public DepartmentsQueryQlResponse(IEnumerable<DtoQl.DepartmentDtoQl> items) : base(items) { }

		/// <summary>
		/// As with list, this is the overload that supplies the total count and pagination for the
		/// page.
		/// </summary>
		public DepartmentsQueryQlResponse(IEnumerable<DtoQl.DepartmentDtoQl> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination) { }
	}

	//DepartmentsQueryResponse
	[Name("departments_query")]
	public class DepartmentsQueryResponse : EntityPageItems<Dto.DepartmentDto>
	{
		/// <summary>
		/// The query response is the paged counterpart of get, with DepartmentDto items and the
		/// same three-argument overload for total count and pagination.
		/// </summary>
		public DepartmentsQueryResponse() : base() { }

		public DepartmentsQueryResponse(Dto.DepartmentDto item) : base(item) { }

		public DepartmentsQueryResponse(IEnumerable<Dto.DepartmentDto> items) : base(items) { }

		public DepartmentsQueryResponse(IEnumerable<Dto.DepartmentDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination) { }
	}
}
