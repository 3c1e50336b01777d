/*
 * Conversions between visitor mutation data and subject DTOs: a stored subject can be loaded into
 * a mutation, and a mutation can become a subject add DTO, a subject modify DTO or a visitor read
 * DTO. OptionalValue fields decide what is carried. The add path substitutes defaults for unset
 * fields, and the modify path passes the wrappers through so unset stays unset. Custom field
 * entries without a value are dropped wherever plain values are needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using NodaTime;
using Brivimex.Segment.Service.Storage.Department.Dto;
using Brivimex.Segment.Service.Storage.Dto;
using Brivimex.Segment.Service.Storage.Identifier.Dto;
using Brivimex.Segment.Service.Storage.Subject.Dto;
using Brivimex.Segment.Service.Storage.AccessGroup.Dto;
using Brivimex.Service.FileManager.Dto;
using Newtonsoft.Json.Linq;
using Brivimex.Segment.Service.Storage.CustomField.Dto;
using Brivimex.Subject;

namespace Brivimex.Service.VisitorControl.Dto
{
	public static class Xtensions
	{
		/// <summary>
		/// Overwrites the visitor's subject fields in place and returns the same instance.
		/// Identifiers and Info are not touched, and subject.CustomFields with its FieldValues must
		/// be non-null because they are dereferenced.
		/// </summary>
		public static VisitorMutationDto ApplySubjectDto(this VisitorMutationDto visitor, SubjectDto subject)
		{
			visitor.Id = subject.Id;
			visitor.Type = new EntityID<string>(subject.Type.Id);
			visitor.Title = subject.Title;
			visitor.WorktimeSchedule = subject.WorktimeSchedule;
			visitor.AccessGroups = subject.AccessGroups;
			visitor.Department = subject.Department;
			visitor.IsActive = subject.IsActive;
			visitor.OwnerOfTerritories = subject.OwnerOfTerritories;
			visitor.Photo = subject.Photo;

			visitor.CustomFields = CustomFieldsValueToMutationDto(subject.CustomFields);

			return visitor;
		}

		public static SubjectAddDto ToSubjectAddDto(this VisitorMutationDto visitor)
		{
			// Unset fields fall back to null, except IsActive, which defaults to true. An unset
			// Type yields an EntityID with a null ID.
			return new SubjectAddDto()
			{
				Type = new EntityID<string>(visitor.Type.GetValueOrDefault(null)?.ID),
				Title = visitor.Title,
				Identifiers = visitor.Identifiers,
				WorktimeSchedule = visitor.WorktimeSchedule.GetValueOrDefault(null),
				AccessGroups = visitor.AccessGroups.GetValueOrDefault(null),
				Department = visitor.Department.GetValueOrDefault(null),
				IsActive = visitor.IsActive.GetValueOrDefault(true),
				OwnerOfTerritories = visitor.OwnerOfTerritories.GetValueOrDefault(null),
				Photo = visitor.Photo.GetValueOrDefault(null),
				CustomFields = visitor.CustomFields.HasValue ? CustomFieldsValueMutationToAddDto(visitor.CustomFields.Value) : null
			};
		}

		public static SubjectModifyDto ToSubjectModifyDto(this VisitorMutationDto visitor)
		{
			// Wrappers are copied as they are, so a field left unset stays unset for the modifier;
			// Type and Info are not carried.
			return new SubjectModifyDto()
			{
				Id = visitor.Id,
				Title = visitor.Title,
				Identifiers = visitor.Identifiers,
				WorktimeSchedule= visitor.WorktimeSchedule,
				AccessGroups = visitor.AccessGroups,
				Department = visitor.Department,
				IsActive = visitor.IsActive,
				OwnerOfTerritories = visitor.OwnerOfTerritories,
				Photo = visitor.Photo,
				CustomFields = visitor.CustomFields.HasValue ? visitor.CustomFields : null,
			};
		}

		public static VisitorDto ToVisitorDto(this VisitorMutationDto visitor)
		{
			// VisitorRequestID is not set here, and the type digest receives only the ID.
			return new VisitorDto()
			{
				Id = visitor.Id,
				Title = visitor.Title,
				Identifiers = visitor.Identifiers,
				WorktimeSchedule = visitor.WorktimeSchedule,
				AccessGroups = visitor.AccessGroups,
				Department = visitor.Department,
				IsActive = visitor.IsActive,
				OwnerOfTerritories = visitor.OwnerOfTerritories,
				Photo = visitor.Photo,
				Type = new Brivimex.Segment.Service.Storage.SubjectType.Dto.SubjectTypeDigestDto() { Id = visitor.Type.GetValueOrDefault(null)?.ID },
				Info = visitor.Info,
				CustomFields = visitor.CustomFields.HasValue
					? CustomFieldsValueMutationToDto(visitor.CustomFields.Value)
					: null,
			};
		}

		/// <summary>
		/// Keeps only the entries whose optional value is set; for example, {a: set "x", b: unset}
		/// becomes {a: "x"}.
		/// </summary>
		private static CustomFieldsValueDto CustomFieldsValueMutationToDto(CustomFieldsValueMutationDto mutation)
		{
			return new CustomFieldsValueDto()
			{
				FieldValues = mutation.FieldValues
				.Where(x => x.Value.HasValue)
				.ToDictionary(x => x.Key, x => x.Value.Value)
			};
		}

		/// <summary>
		/// Wraps each stored value in an OptionalValue, keeping the same keys.
		/// </summary>
		private static CustomFieldsValueMutationDto CustomFieldsValueToMutationDto(CustomFieldsValueDto dto)
		{
			return new CustomFieldsValueMutationDto()
			{
				FieldValues = dto.FieldValues
				.ToDictionary(x => x.Key, x => new OptionalValue<JToken>(x.Value))
			};
		}

		private static CustomFieldsValueAddDto CustomFieldsValueMutationToAddDto(CustomFieldsValueMutationDto mutation)
		{
			return new CustomFieldsValueAddDto()
			{
				FieldValues = mutation.FieldValues
				.Where(x => x.Value.HasValue)
				.ToDictionary(x => x.Key, x => x.Value.Value)
			};
		}
	}
}
