/*
 * Checks the modify-arguments validator. A title left unset is not checked, while every title set
 * to empty or null adds one message.
 */
using Brivimex.Service.Reports.Commands;
using Brivimex.Service.Reports.Dto;
using Brivimex.Service.Reports.Validation;
using FluentValidation;

namespace Brivimex.Service.Reports.Tests;

public class ValidatorTests
{
    /// <summary>
    /// A default OptionalValue means the title is not set, which the validator must skip.
    /// </summary>
    private static ReportDefinitionMutationDto Mutation(string id, OptionalValue<string> title) => new() { ID = id, Title = title };

    [Fact]
    public void OmittedTitleIsLeftUncheckedAndEveryEmptyTitleIsListedOnce()
    {
        var validator = new ReportDefinitionsModifyArgumentsValidator();

        var unchanged = validator.Validate(new ReportDefinitionsModifyArguments([Mutation("1", default), Mutation("2", "Night passages")]));
        // An invalid input is expected to throw ValidationException. Mutations 1 ("") and 3 (null)
        // each fail once, and "Kept" passes.
        var invalid = Assert.Throws<ValidationException>(() => validator.Validate(new ReportDefinitionsModifyArguments([Mutation("1", ""), Mutation("2", "Kept"), Mutation("3", null!)])));

        Assert.True(unchanged.IsValid);
        // Splitting the message on newlines and dropping blank entries must give exactly these two
        // messages.
        Assert.Equal(["Title must not be empty if set!", "Title must not be empty if set!"], invalid.Message.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }
}
