/*
 * Checks storage request validators and the JSON shape of storage commands. It covers identifier
 * uniqueness when adding and modifying subjects, title rules for territory groups and the
 * protected outer-world group, optional fields of a worktime modification, the type names bound to
 * custom-field and worktime-schedule commands, and a round trip of a resolved custom-field set.
 * Validators are called directly. Depending on the validator and input, refusal shows as a thrown
 * ValidationException or as IsValid false.
 */
using Brivimex.AccessControl;
using Brivimex.API;
using Brivimex.Segment.Service.Storage.CustomField;
using Brivimex.Segment.Service.Storage.CustomField.Commands;
using Brivimex.Segment.Service.Storage.Identifier.Dto;
using Brivimex.Segment.Service.Storage.Subject.Commands;
using Brivimex.Segment.Service.Storage.Subject.Dto;
using Brivimex.Segment.Service.Storage.Subject.Validation;
using Brivimex.Segment.Service.Storage.Territory.Commands;
using Brivimex.Segment.Service.Storage.Territory.Dto;
using Brivimex.Segment.Service.Storage.Territory.Validation;
using Brivimex.Segment.Service.Storage.WorktimeModification.Commands;
using Brivimex.Segment.Service.Storage.WorktimeModification.Dto;
using Brivimex.Segment.Service.Storage.WorktimeSchedule;
using Brivimex.WellKnown;
using FluentValidation;
using Newtonsoft.Json.Linq;
using System.Json.Serialization;

namespace Brivimex.Segment.Service.Storage.Tests;

public class ValidatorTests
{
    /// <summary>
    /// Builds a titled subject holding one identifier per code and type pair given.
    /// </summary>
    private static SubjectAddDto Person(params (string Code, IdentifierType Type)[] identifiers) => new()
    {
        Title = "person",
        Identifiers = identifiers.Select(x => new IdentifierDto { Code = new IdentifierCode(x.Code), Type = x.Type }).ToList(),
    };

    [Fact]
    public void SubjectsAddRefusesCodeOfTwoSubjectsAndCodeRepeatedForOneType()
    {
        var validator = new SubjectsAddArgumentsValidator();

        // The same code on two subjects is refused even under different identifier types.
        var shared = Assert.Throws<ValidationException>(() => validator.Validate(new SubjectsAddArguments([Person(("0102030405060708", IdentifierType.Card)), Person(("0102030405060708", IdentifierType.QrBrivimex))])));
        // Within one subject, a code may not repeat for the same type. The messages checked below
        // name the code, and the type when it repeats.
        var repeated = Assert.Throws<ValidationException>(() => validator.Validate(new SubjectsAddArguments([Person(("0102030405060708", IdentifierType.Card), ("0102030405060708", IdentifierType.Card))])));

        Assert.Equal("Identifier 0102030405060708 is given to more than one subject", shared.Message.Trim());
        Assert.Equal("Identifier Card 0102030405060708 is given more than once", repeated.Message.Trim());
        Assert.True(validator.Validate(new SubjectsAddArguments([Person(("0102030405060708", IdentifierType.Card)), Person(("0102030405060709", IdentifierType.Card))])).IsValid);
    }

    [Fact]
    public void SubjectsModifyChecksOnlyTheIdentifiersItChanges()
    {
        var validator = new SubjectsModifyArgumentsValidator();
        var changed = new SubjectModifyDto { Id = "a", Identifiers = new List<IdentifierDto> { new() { Code = new IdentifierCode("0102030405060708") } } };

        // Subject b sends no identifiers, so only a's are checked. Once b sends the same list as
        // a, the code is on two subjects and is refused.
        Assert.True(validator.Validate(new SubjectsModifyArguments([changed, new SubjectModifyDto { Id = "b" }])).IsValid);
        Assert.Throws<ValidationException>(() => validator.Validate(new SubjectsModifyArguments([changed, new SubjectModifyDto { Id = "b", Identifiers = changed.Identifiers }])));
    }

    [Fact]
    public void TerritoryGroupTitleMayChangeButNotEmptyAndOuterWorldStays()
    {
        var modify = new TerritoryGroupsModifyArgumentsValidator();

        // A modify without Title leaves it unchanged and passes. An empty Title is refused, and
        // the outer-world group is refused even with a valid title.
        Assert.True(modify.Validate(new TerritoryGroupsModifyArguments(new TerritoryGroupModifyDto { Id = "zone", Description = "gate" })).IsValid);
        Assert.False(modify.Validate(new TerritoryGroupsModifyArguments(new TerritoryGroupModifyDto { Id = "zone", Title = "" })).IsValid);
        Assert.False(modify.Validate(new TerritoryGroupsModifyArguments(new TerritoryGroupModifyDto { Id = WellKnownIds.OuterWorld, Title = "world" })).IsValid);
        // An add with an empty group, so no title, is refused.
        Assert.False(new TerritoryGroupsAddArgumentsValidator().Validate(new TerritoryGroupsAddArguments(new TerritoryGroupAddDto())).IsValid);
    }

    [Fact]
    public void WorktimeModificationModifyMayChangeOnlyTheDescription()
    {
        var sent = new WorktimeModificationsModifyArguments(new WorktimeModificationModifyDto { Id = "a", Description = "late bus" });

        // After the round trip only Description holds a value, and the WorktimeFix that was not
        // sent stays unset.
        var received = sent.ToJsonString().FromJson<WorktimeModificationsModifyArguments>().Items.Single();

        Assert.Equal("late bus", received.Description.Value);
        Assert.False(received.WorktimeFix.HasValue);
    }

    [Fact]
    public void CustomFieldAndWorktimeScheduleCommandsTakeAndAnswerTypesNamedForThem()
    {
        // a request and its reply carry their type's name; the endpoint's metadata names the types of each command
        foreach (var command in ApiMetadata.FromTypes(typeof(CustomFieldAPI), typeof(WorktimeScheduleAPI)).SelectMany(x => x.Commands.Values).Where(x => x.ArgumentType is not null))
            Assert.Equal((command.Name, command.Name), (command.ArgumentType.GetNameAttributeValue(), command.ReturnType.GetNameAttributeValue()));
    }

    [Fact]
    public void CustomFieldSetResolvedGetReplyKeepsResolvedFieldsAndScopes()
    {
        // The JSON is parsed into the response type and written back, and must equal the original
        // token for token. The written text serves as the failure message.
        var sent = JToken.Parse("""{"items":[{"id":"set","groups":[{"title":{"en":"Main"},"fields":[{"field":{"id":"phone","type":"undefined","title":{"en":"Phone"}},"scope_read":[1],"scope_write":[2],"parameters":{"value_required":true}}]}]}]}""");

        var received = sent.ToString().FromJson<CustomFieldsSetResolvedGetResponse>().ToJsonString();

        Assert.True(JToken.DeepEquals(sent, JToken.Parse(received)), received);
    }
}
