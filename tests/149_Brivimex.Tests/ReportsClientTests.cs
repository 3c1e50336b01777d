/*
 * Tests the reports client end to end. InitializeAsync starts a "reports" service whose local
 * endpoint answers the add, get, modify and generate commands from the in-memory _definitions
 * dictionary. It then starts a "caller" service and binds its client to that service's node, so
 * every request travels over the broker. The bus must be initialized before either service is
 * created, and DisposeAsync leaves teardown to it. Generation also emits started and generated
 * events on the same endpoint, and a test catches these through the client's event handler.
 */
using Brivimex.Bus.Mqtt;
using Brivimex.Report;
using Brivimex.Service.Reports.Commands;
using Brivimex.Service.Reports.Dto;
using Brivimex.Service.Reports.Events;
using Brivimex.Service.Reports.Validation;
using FluentValidation;
using Microsoft.Extensions.DependencyInjection;

namespace Brivimex.Service.Reports.Tests;

using Bus = Brivimex.Service.Tests.Bus;

/// <summary>
/// The reports client against a reports service that the test holds on the SDK's local endpoint,
/// over MQTTnet's broker on loopback.
/// </summary>
public class ReportsClientTests : IAsyncLifetime
{
    private readonly Bus _bus = new();
    /// <summary>
    /// Acts as the storage behind the service. Its keys are the ids handed out by Add. Tests read
    /// it directly to check that a rejected modification left a definition untouched.
    /// </summary>
    private readonly Dictionary<string, ReportDefinitionDto> _definitions = new();
    private IReportsClient _client = default!;

    public async Task InitializeAsync()
    {
        await _bus.InitializeAsync();
        var service = await _bus.Service("reports");
        var reports = new LocalEndpoint(service, ReportsAPI.Signature, "reports");
        // Maps each item through Add in request order, so the response lists the new definitions
        // in the same order as the request items.
        await reports.Commands.AddHandler<ReportDefinitionsAddArguments>((context, arguments) =>
            context.TryRespondOk(new ReportDefinitionsAddResponse(arguments!.Items.Select(Add).ToList())));
        // Ids that are not in the dictionary are skipped rather than treated as failures, which is
        // why a get for an unknown id answers Ok with an empty list.
        await reports.Commands.AddHandler<ReportDefinitionsGetArguments>((context, arguments) =>
            context.TryRespondOk(new ReportDefinitionsGetResponse(arguments!.IDs.Where(_definitions.ContainsKey).Select(id => _definitions[id]))));
        await reports.Commands.AddHandler<ReportDefinitionsModifyArguments>(async (context, arguments) =>
        {
            // Validation runs before any lookup or write, so a rejected request, such as one with
            // an empty title, leaves _definitions unchanged. The validator's exception message
            // becomes the error text the client receives.
            try { new ReportDefinitionsModifyArgumentsValidator().ValidateAndThrow(arguments!); }
            catch (ValidationException invalid) { await context.TryRespondError(invalid.Message); return; }
            // The previous definitions are materialised with ToList before the next statement
            // replaces the entries; a lazy query would otherwise read the new values.
            var old = arguments!.Items.Select(item => _definitions[item.ID]).ToList();
            // Title and OutputParameters keep their stored values unless the mutation sets them: a
            // mutation with only Title "Night passages" changes the title and keeps the stored
            // output parameters.
            var current = arguments.Items.Select(item => _definitions[item.ID] = new ReportDefinitionDto
            {
                ID = item.ID, CreatedBy = _definitions[item.ID].CreatedBy, Categories = _definitions[item.ID].Categories, TemplateName = _definitions[item.ID].TemplateName,
                Title = item.Title.HasValue ? item.Title.Value : _definitions[item.ID].Title,
                OutputParameters = item.OutputParameters.HasValue ? item.OutputParameters.Value : _definitions[item.ID].OutputParameters,
            }).ToList();
            await context.TryRespondOk(new ReportDefinitionsModifyResponse(current, old));
        });
        await reports.Commands.AddHandler<ReportsGenerateArguments>(async (context, arguments) =>
        {
            var generated = new ReportsGenerateResponse();
            foreach (var item in arguments!.Items)
            {
                // Each item gets a fresh job id, shared by its started event, its generated event
                // and its response entry; the test relies on this to match the announced event to
                // the answer.
                var job = Guid.NewGuid().ToString();
                await reports.EventEmit(new ReportGenerateStartedEvent { JobID = job, Title = item.TemplateName, TemplateName = item.TemplateName, OutputParameters = item.OutputParameters });
                // The file name joins the template name with the lower-cased format name: template
                // "alarms" with format CSV gives "alarms.csv" and the url "/files/alarms.csv".
                var file = $"{item.TemplateName}.{item.OutputParameters.Format.ToString().ToLowerInvariant()}";
                var report = new ReportGeneratedEvent { JobID = job, Title = item.TemplateName, TemplateName = item.TemplateName, OutputParameters = item.OutputParameters, FileName = file, FileUrl = $"/files/{file}" };
                // The generated event is emitted before the command is answered.
                await reports.EventEmit(report);
                generated.Items.Add(report);
            }
            await context.TryRespondOk(generated);
        });
        // Initialize is called only after all handlers are added, so the endpoint comes up with
        // its full command set.
        await reports.Initialize();

        // The caller is a separate service on the same bus with the reports client registered; the
        // factory binds the client to the reports service's node.
        var caller = await _bus.Service("caller", services => services.AddReportsClient());
        _client = await caller.ServiceProvider.GetReportsClientEndpointFactory().Create(service.ServiceSignature.Node);
    }

    public Task DisposeAsync() => _bus.DisposeAsync();

    /// <summary>
    /// Ids are numbered from the dictionary's size before the insert, so the first definition is
    /// "definition1" and the second "definition2".
    /// </summary>
    private ReportDefinitionDto Add(ReportDefinitionAddDto item)
    {
        var id = $"definition{_definitions.Count + 1}";
        return _definitions[id] = new ReportDefinitionDto
        {
            ID = id, CreatedAt = DateTimeOffset.UtcNow, CreatedBy = new EntityNameTitle { Name = "operator" }, Categories = new LocalizedCategoriesSet(),
            TemplateName = item.TemplateName, Title = item.Title, Description = item.Description, OutputParameters = item.OutputParameters,
        };
    }

    [Fact]
    public async Task DefinitionIsAddedReadAndModified()
    {
        var added = (await _client.ReportDefinitionsAdd([new ReportDefinitionAddDto { TemplateName = "passages", Title = "Daily passages" }])).Unwrap().Single();

        var modified = (await _client.ReportDefinitionsModify([new ReportDefinitionMutationDto { ID = added.ID, Title = "Night passages" }])).Unwrap();
        var read = (await _client.ReportDefinitionsGet([added.ID])).Unwrap().Single();

        Assert.Equal(("Daily passages", "Night passages"), (modified.Changes.Single().Old.Title, modified.Changes.Single().Current.Title));
        // The definition was added without output parameters, yet the test expects PDF, the format
        // the definition carries by default.
        Assert.Equal(("passages", "Night passages", ReportOutputFormatType.PDF), (read.TemplateName, read.Title, read.OutputParameters.Format));
    }

    [Fact]
    public async Task GeneratedReportIsAnsweredAndAnnounced()
    {
        var announced = new TaskCompletionSource<ReportGeneratedEvent>();
        // The handler is registered before the generate command is sent, so the event cannot be
        // missed; TrySetResult keeps only the first event.
        await _client.ReportGenerated.AddHandler((context, generated) => { announced.TrySetResult(generated!); return Task.CompletedTask; });

        var arguments = new ReportsGenerateArguments { Items = [new ReportGenerateDto { TemplateName = "alarms", OutputParameters = new ReportOutputParametersDto { Format = ReportOutputFormatType.CSV } }] };
        var answer = (await _client.ReportsGenerate(arguments)).Unwrap().Items.Single();
        // The wait is capped at sixty seconds, so a lost event fails the test instead of hanging
        // it.
        var generated = await announced.Task.WaitAsync(TimeSpan.FromSeconds(60));

        Assert.Equal((answer.JobID, "alarms.csv", ReportOutputFormatType.CSV), (generated.JobID, generated.FileName, generated.OutputParameters.Format));
    }

    [Fact]
    public async Task EmptyTitleUnknownIdAndAbsentCommandAreAnswered()
    {
        var added = (await _client.ReportDefinitionsAdd([new ReportDefinitionAddDto { TemplateName = "passages", Title = "Daily passages" }])).Unwrap().Single();

        var untitled = await _client.ReportDefinitionsModify([new ReportDefinitionMutationDto { ID = added.ID, Title = "" }]);
        var unknown = await _client.ReportDefinitionsGet(["absent"]);
        // No handler exists for the template list command, so the request can only end by its 500
        // ms timeout, which gives the Timeout state rather than Error.
        var unserved = await _client.ReportTemplatesList(new ReportTemplatesListArguments(), new RequestParameters { Timeout = TimeSpan.FromMilliseconds(500) });

        // The error message is compared after trimming.
        Assert.Equal((MqttResultState.Error, "Title must not be empty if set!"), (untitled.ResultState, untitled.Error.Message.Trim()));
        // Reads the storage directly to prove that the rejected modification wrote nothing.
        Assert.Equal("Daily passages", _definitions[added.ID].Title);
        Assert.Empty(unknown.Unwrap());
        Assert.Equal(MqttResultState.Timeout, unserved.ResultState);
    }
}
