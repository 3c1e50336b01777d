/*
 * Checks the conversions between visitor and subject DTOs. A visitor mutation becomes a subject
 * add request that carries only the custom fields the mutation defines. A subject applied to an
 * empty mutation comes back as a visitor with all of the subject's custom fields.
 */
using Brivimex.Segment.Service.Storage.CustomField.Dto;
using Brivimex.Segment.Service.Storage.Department.Dto;
using Brivimex.Segment.Service.Storage.Subject.Dto;
using Brivimex.Segment.Service.Storage.SubjectType.Dto;
using Brivimex.Service.VisitorControl.Dto;
using Newtonsoft.Json.Linq;

namespace Brivimex.Service.VisitorControl.Tests;

public class VisitorConversionTests
{
    [Fact]
    public void VisitorBecomesASubjectWithTheFieldsItSetsAndComesBackWithAllOfTheSubjects()
    {
        var visitor = new VisitorMutationDto
        {
            Type = new EntityID<string>("visitor"), Title = "Anna Smirnova",
            CustomFields = new CustomFieldsValueMutationDto { FieldValues = { ["badge"] = new OptionalValue<JToken>("B-17"), ["car"] = OptionalValue<JToken>.Undefined } },
        };
        var subject = new SubjectDto
        {
            Id = "s1", Title = "Anna Smirnova", Type = new SubjectTypeDigestDto { Id = "visitor", Title = "Visitor" }, IsActive = false,
            Department = new DepartmentDigestDto { Id = "d1" }, CustomFields = new CustomFieldsValueDto { FieldValues = { ["badge"] = "B-17", ["car"] = "A123BC" } },
        };

        var added = visitor.ToSubjectAddDto();
        var kept = new VisitorMutationDto().ApplySubjectDto(subject);
        var shown = kept.ToVisitorDto();

        // The mutation sets neither activity nor department, and the add request comes out active
        // with no department.
        Assert.Equal(("visitor", "Anna Smirnova", true, null), (added.Type.ID, added.Title, added.IsActive, added.Department));
        Assert.Equal(["badge"], added.CustomFields.FieldValues.Keys);
        // IsActive false and the department come from the subject and survive the round trip to a
        // visitor.
        Assert.Equal(("s1", "visitor", false, "d1"), (shown.Id, shown.Type.Id, shown.IsActive, shown.Department.Id));
        Assert.Equal(["badge", "car"], shown.CustomFields.FieldValues.Keys);
    }
}
