/*
 * Visitor digest DTO with no members and only an empty constructor, so it serializes to an empty
 * JSON object.
 */
using Newtonsoft.Json;
using NodaTime;
using Brivimex.Service.FileManager.Dto;
using Brivimex.Segment.Service.Storage.Dto;
using Brivimex.Segment.Service.Storage.Department.Dto;
using Brivimex.Segment.Service.Storage.Identifier.Dto;
using Brivimex.Segment.Service.Storage.Subject.Dto;
using Brivimex.Segment.Service.Storage.AccessGroup.Dto;
using Newtonsoft.Json.Linq;
using Brivimex.Segment.Service.Storage.CustomField.Dto;
using Brivimex.Subject;
using Brivimex.Service.VisitorControl;

namespace Brivimex.Service.VisitorControl.Dto
{
	public class VisitorDigestDto
	{
		public VisitorDigestDto()
		{
		}
	}
}
