/*
 * Checks the TaskManager validators and the digest mapping. TasksAddArgumentsValidator checks
 * trigger parameters and also rewrites them into their type's shape in place. Trigger errors
 * surface as a thrown ValidationException, while missing titles or actions come back in the
 * result's Errors.
 */
using Brivimex.Service.TaskManager.Commands.TaskManager;
using Brivimex.Service.TaskManager.Dto;
using Brivimex.Service.TaskManager.Validation;
using FluentValidation;
using Newtonsoft.Json.Linq;

namespace Brivimex.Service.TaskManager.Tests;

public class ValidatorTests
{
    /// <summary>
    /// A task that is otherwise valid: a title, one action, enabled. Only its triggers vary.
    /// </summary>
    private static TaskAddDto Task(params TaskTriggerDto[] triggers) => new() { Title = "Nightly export", Actions = [new TaskActionDto { Name = "export" }], Enabled = true, Triggers = [.. triggers] };

    /// <summary>
    /// Null parameters stay null instead of becoming an empty JObject.
    /// </summary>
    private static TaskTriggerDto Trigger(TaskTriggerType type, object? parameters) => new() { Type = type, Parameters = parameters is null ? null : JObject.FromObject(parameters) };

    [Fact]
    public void TriggerParametersAreReadAsTheirTypeAndStoredInItsShape()
    {
        // The unknown property is expected to be dropped and a dtstart added to the rule, as the
        // asserts below check.
        var periodic = Trigger(TaskTriggerType.Periodic, new { rule = new { rrule = "FREQ=DAILY" }, unknown = 1 });
        var onEvent = Trigger(TaskTriggerType.Event, new { event_filter = new { reasons = new[] { "alarm" } } });

        Assert.True(new TasksAddArgumentsValidator().Validate(new TasksAddArguments(Task(periodic, onEvent))).IsValid);
        Assert.Equal(["rule"], periodic.Parameters.Properties().Select(x => x.Name));
        Assert.NotNull(periodic.Parameters["rule"]!["dtstart"]);
        Assert.Equal(["alarm"], onEvent.Parameters["event_filter"]!["reasons"]!.Values<string>());
    }

    [Fact]
    public void DigestKeepsTheTasksCorrelationData()
    {
        var digest = new TaskDto { ID = "task1", Title = "Nightly export", Enabled = true, CorrelationData = JObject.FromObject(new { door = "d1" }) }.ToDigestDto();

        Assert.Equal("d1", digest.CorrelationData?["door"]?.Value<string>());
    }

    [Fact]
    public void MissingParametersEmptyRuleAndUnknownTypeAreRejected()
    {
        var validator = new TasksAddArgumentsValidator();
        // Validate throws for these triggers, so the helper returns the exception message.
        string Rejected(TaskTriggerDto trigger) => Assert.Throws<ValidationException>(() => validator.Validate(new TasksAddArguments(Task(trigger)))).Message;

        Assert.Equal("Trigger parameters must not be empty!", Rejected(Trigger(TaskTriggerType.Event, null)));
        Assert.Equal("Periodic rule must not be empty!", Rejected(Trigger(TaskTriggerType.Periodic, new { rule = new { rrule = "" } })));
        // 7 is cast into the enum, and the validator reports it as an unknown type.
        Assert.Equal("Trigger type is unknown!", Rejected(Trigger((TaskTriggerType)7, new { })));
    }

    [Fact]
    public void TaskNeedsTitleAndActionsWhileAModificationChecksWhatItSets()
    {
        var added = new TasksAddArgumentsValidator().Validate(new TasksAddArguments(new TaskAddDto { Title = "", Actions = [] }));
        // A modification that sets only Enabled passes; one that sets an empty Title and empty
        // Actions gets one error for each.
        var untouched = new TasksModifyArgumentsValidator().Validate(new TasksModifyArguments(new TaskMutationDto { ID = "1", Enabled = false }));
        var emptied = new TasksModifyArgumentsValidator().Validate(new TasksModifyArguments(new TaskMutationDto { ID = "1", Title = "", Actions = new List<TaskActionDto>() }));

        // Property names carry the Items[0] prefix because the arguments wrap the task as an item.
        Assert.Equal(["Items[0].Title", "Items[0].Actions"], added.Errors.Select(x => x.PropertyName));
        Assert.True(untouched.IsValid);
        Assert.Equal(2, emptied.Errors.Count);
    }
}
