/*
 * Tests the task manager and task clients against a task manager that the test fakes. Adding a
 * task validates first, then stores each task in _tasks and opens an endpoint for it whose Start
 * handler records the task id in _runs. Disabling replaces the stored tasks with copies that have
 * Enabled set to false and emits a modified event carrying digests of the new and old tasks. The
 * caller gets both clients from one provider, and a task client can reach a task only after the
 * task has been added.
 */
using Brivimex.Bus.Mqtt;
using Brivimex.Service.TaskManager.Commands.TaskManager;
using Brivimex.Service.TaskManager.Dto;
using Brivimex.Service.TaskManager.Events.TaskManager;
using Brivimex.Service.TaskManager.Validation;
using FluentValidation;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;

namespace Brivimex.Service.TaskManager.Tests;

using Bus = Brivimex.Service.Tests.Bus;

/// <summary>
/// The task manager and task clients against a task manager that the test holds on the SDK's
/// local endpoints: each added task gets its own endpoint, which runs it when told to start.
/// </summary>
public class TaskManagerClientTests : IAsyncLifetime
{
    private readonly Bus _bus = new();
    private readonly Dictionary<string, TaskDto> _tasks = new();
    /// <summary>
    /// Records each Start the task endpoints receive, in order; the first test expects exactly one
    /// entry.
    /// </summary>
    private readonly List<string> _runs = new();
    private IServiceContext _manager = default!;
    private IServiceProvider _caller = default!;

    public async Task InitializeAsync()
    {
        await _bus.InitializeAsync();
        _manager = await _bus.Service("tasks");
        var manager = new LocalEndpoint(_manager, TaskManagerAPI.Signature, "task_manager");
        await manager.Commands.AddHandler<TasksAddArguments>(async (context, arguments) =>
        {
            try { new TasksAddArgumentsValidator().ValidateAndThrow(arguments!); }
            catch (ValidationException invalid) { await context.TryRespondError(invalid.Message); return; }
            var added = new List<TaskDto>();
            foreach (var item in arguments!.Items)
            {
                // The indexer's key and the ID inside the initializer are both evaluated before
                // the entry is stored, so they agree: on an empty dictionary both are "task1".
                var task = _tasks[$"task{_tasks.Count + 1}"] = new TaskDto
                {
                    ID = $"task{_tasks.Count + 1}", AddedAt = DateTimeOffset.UtcNow, Title = item.Title, Enabled = item.Enabled, Triggers = item.Triggers,
                    Actions = item.Actions.Select(action => new TaskActionWithDefinitionDto { Name = action.Name, Title = action.Name, Parameters = action.Parameters }).ToList(),
                };
                var endpoint = new LocalEndpoint(_manager, TaskAPI.Signature.WithDetailsParts(task.ID), "task");
                // The filter lets this endpoint answer only Start, and the handler records the id
                // before replying.
                await endpoint.Commands.AddHandler(handler => { _runs.Add(task.ID); return handler.TryRespondOk(); }, new DeliveryHandlerParameters { InvokationFilter = DeliveryInvocationFilter.ByName(TaskAPI.Commands.Start) });
                await endpoint.Initialize();
                added.Add(task);
            }
            await context.TryRespondOk(new TasksAddResponse(added));
        });
        await manager.Commands.AddHandler<TasksGetArguments>((context, arguments) =>
            context.TryRespondOk(new TasksGetResponse(arguments!.IDs.Where(_tasks.ContainsKey).Select(id => _tasks[id]))));
        await manager.Commands.AddHandler<TasksDisableArguments>(async (context, arguments) =>
        {
            // The old tasks are materialised before the replacements below are written, so the
            // event and the response carry the state from before the disable.
            var old = arguments!.IDs.Select(id => _tasks[id]).ToList();
            var current = old.Select(task => _tasks[task.ID] = new TaskDto { ID = task.ID, AddedAt = task.AddedAt, Title = task.Title, Actions = task.Actions, Triggers = task.Triggers, Enabled = false }).ToList();
            // The event is emitted before the response is sent.
            await manager.EventEmit(new TasksModifiedEvent(current.Select(x => x.ToDigestDto()), old.Select(x => x.ToDigestDto())));
            await context.TryRespondOk(new TasksModifyResponse(current, old));
        });
        await manager.Initialize();
        _caller = (await _bus.Service("caller", services => services.AddTaskManagerClient().AddTaskClient())).ServiceProvider;
    }

    public Task DisposeAsync() => _bus.DisposeAsync();

    private static TaskAddDto Export(string rule) => new()
    {
        Title = "Nightly export", Enabled = true, Actions = [new TaskActionDto { Name = "export" }],
        Triggers = [new TaskTriggerDto { Type = TaskTriggerType.Periodic, Parameters = JObject.FromObject(new { rule = new { rrule = rule } }) }],
    };

    [Fact]
    public async Task TaskIsAddedDisabledAndStarted()
    {
        var manager = await _caller.GetTaskManagerClientEndpointFactory().Create(_manager.ServiceSignature.Node);
        var modified = new TaskCompletionSource<TasksModifiedEvent>();
        // Subscribed before the disable, so the modified event cannot be missed.
        await manager.TasksModified.AddHandler((context, changes) => { modified.TrySetResult(changes!); return Task.CompletedTask; });

        var added = (await manager.TaskAdd(Export("FREQ=DAILY;BYHOUR=2"))).Unwrap()!;
        // ThrowIfNotOk fails the test unless the disable is answered Ok.
        await manager.TaskDisable(added.ID).ThrowIfNotOk();
        var read = (await manager.TaskGet(added.ID)).Unwrap()!;
        await (await _caller.GetTaskClientFactory().Create(added.ID, _manager.ServiceSignature.Node)).Start().ThrowIfNotOk();

        var change = (await modified.Task.WaitAsync(TimeSpan.FromSeconds(60))).Changes.Single();
        Assert.Equal(("Nightly export", "export", false), (read.Title.ToString(), read.Actions.Single().Name, read.Enabled));
        Assert.Equal((added.ID, true, false), (change.Current.ID, change.Old.Enabled, change.Current.Enabled));
        // Shows that the Start request reached this task's endpoint exactly once.
        Assert.Equal([added.ID], _runs);
    }

    [Fact]
    public async Task EmptyRuleUnknownIdAndAbsentTaskAreAnswered()
    {
        var manager = await _caller.GetTaskManagerClientEndpointFactory().Create(_manager.ServiceSignature.Node);

        // An empty rrule fails validation, so nothing is stored, as the Assert.Empty on _tasks
        // below confirms.
        var unruled = await manager.TaskAdd(Export(""));
        // The get answers with no match, and the client's single-task get reads this as Ok with no
        // data.
        var unknown = await manager.TaskGet("absent");
        // No endpoint exists for task "absent", so Start can only end by its 500 ms timeout.
        var absent = await (await _caller.GetTaskClientFactory().Create("absent", _manager.ServiceSignature.Node)).Start(new RequestParameters { Timeout = TimeSpan.FromMilliseconds(500) });

        Assert.Equal((MqttResultState.Error, "Periodic rule must not be empty!"), (unruled.ResultState, unruled.Error.Message));
        Assert.Empty(_tasks);
        Assert.Equal((MqttResultState.Ok, null), (unknown.ResultState, unknown.Data));
        Assert.Equal(MqttResultState.Timeout, absent.ResultState);
    }
}
