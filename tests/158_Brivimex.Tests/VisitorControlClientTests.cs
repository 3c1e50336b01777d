/*
 * Tests the visitor control client against a visitor control service that the test fakes. Register
 * turns each request's visitors into stored visitors through Visitor, appends the requests to
 * _requests and emits a registered event. Complete replaces the chosen requests with completed
 * copies and emits a state change carrying the new and old states. Query returns pages of requests
 * ordered by Number. The client is bound to the service's node, and events are caught by handlers
 * added before the command that triggers them.
 */
using Brivimex.Bus.Mqtt;
using Brivimex.Segment.Service.Storage.Department.Dto;
using Brivimex.Segment.Service.Storage.SubjectType.Dto;
using Brivimex.Service.VisitorControl.Commands;
using Brivimex.Service.VisitorControl.Dto;
using Brivimex.Service.VisitorControl.Events;
using Microsoft.Extensions.DependencyInjection;
using NodaTime;

namespace Brivimex.Service.VisitorControl.Tests;

using Bus = Brivimex.Service.Tests.Bus;

/// <summary>
/// The visitor control client against a visitor control service that the test holds on the SDK's
/// local endpoint: a request's visitors become subjects, as the storage keeps them, and come back
/// as visitors.
/// </summary>
public class VisitorControlClientTests : IAsyncLifetime
{
    private readonly Bus _bus = new();
    /// <summary>
    /// Completion removes entries and re-appends them, so the list order is not registration order;
    /// the query sorts by Number.
    /// </summary>
    private readonly List<VisitorRequestDto> _requests = new();
    private IVisitorControlClient _client = default!;

    public async Task InitializeAsync()
    {
        await _bus.InitializeAsync();
        var service = await _bus.Service("visitors");
        var endpoint = new LocalEndpoint(service, VisitorControlAPI.Signature, "visitor_control");
        await endpoint.Commands.AddHandler<VisitorRequestsRegisterArguments>(async (context, arguments) =>
        {
            var registered = arguments!.Items.Select(item => new VisitorRequestDto
            {
                ID = $"request{_requests.Count + 1}", Number = (uint)_requests.Count + 1, Validity = item.Validity, Comments = item.Comments,
                Visitors = item.Visitors.Select(visitor => Visitor(visitor, item.HostDepartment)).ToList(),
            }).ToList();
            // The requests are stored before the event and the response go out.
            _requests.AddRange(registered);
            await endpoint.EventEmit(new VisitorRequestsRegisteredEvent(registered));
            await context.TryRespondOk(new VisitorRequestsRegisterResponse(registered));
        });
        await endpoint.Commands.AddHandler<VisitorRequestsGetArguments>((context, arguments) =>
            context.TryRespondOk(new VisitorRequestsGetResponse(_requests.Where(request => arguments!.IDs.Contains(request.ID)))));
        await endpoint.Commands.AddHandler<VisitorRequestsCompleteArguments>(async (context, arguments) =>
        {
            var old = _requests.Where(request => arguments!.IDs.Contains(request.ID)).ToList();
            // The completed copies are built from the materialised old list, so the old entries
            // still hold their earlier state for the event.
            var current = old.Select(request => new VisitorRequestDto { ID = request.ID, Number = request.Number, Validity = request.Validity, Visitors = request.Visitors, State = RequestStateType.Completed }).ToList();
            // Removes the very instances matched above, then appends their completed copies, which
            // moves them to the end of the list.
            _requests.RemoveAll(old.Contains);
            _requests.AddRange(current);
            await endpoint.EventEmit(new VisitorRequestsStateChangedEvent(
                current.Select(x => new VisitorRequestState { VisitorRequestID = x.ID, State = x.State }), old.Select(x => new VisitorRequestState { VisitorRequestID = x.ID, State = x.State })));
            await context.TryRespondOk(new VisitorRequestsCompleteResponse(current, old));
        });
        await endpoint.Commands.AddHandler<VisitorRequestsQueryArguments>((context, arguments) =>
        {
            var page = arguments!.Pagination;
            // Skip and Limit come from the request's pagination, and the response also carries the
            // total count: with five requests and a limit of two, the pages hold 2, 2 and 1.
            return context.TryRespondOk(new VisitorRequestsQueryResponse(_requests.OrderBy(x => x.Number).Skip(page.Skip).Take(page.Limit), _requests.Count, page));
        });
        await endpoint.Initialize();
        var caller = await _bus.Service("caller", services => services.AddVisitorControlClient());
        _client = await caller.ServiceProvider.GetVisitorControlClientEndpointFactory().Create(service.ServiceSignature.Node);
    }

    public Task DisposeAsync() => _bus.DisposeAsync();

    /// <summary>
    /// A visitor as the service keeps it: the subject that it hands the storage, with the storage's
    /// id and type, in the host department unless it names its own.
    /// </summary>
    private static VisitorDto Visitor(VisitorMutationDto visitor, DepartmentDigestDto host)
    {
        // The visitor's title, type, activity and department come from the subject add request
        // that the visitor mutation converts to; the id is a new GUID on every call, and the type
        // title is always "Visitor".
        var subject = visitor.ToSubjectAddDto();
        return new VisitorDto
        {
            Id = Guid.NewGuid().ToString(), Title = subject.Title, Type = new SubjectTypeDigestDto { Id = subject.Type.ID, Title = "Visitor" }, IsActive = subject.IsActive,
            Department = subject.Department ?? host, Info = visitor.Info,
        };
    }

    /// <summary>
    /// Builds one request with one visitor of type "visitor" for each title, all hosted in
    /// department "d1".
    /// </summary>
    private static VisitorRequestRegisterDto Request(params string[] visitors) => new()
    {
        Validity = new LocalDateTimeInterval(new LocalDateTime(2026, 12, 14, 9, 0), new LocalDateTime(2026, 12, 14, 18, 0)),
        HostDepartment = new DepartmentDigestDto { Id = "d1", Title = "Security" },
        Visitors = visitors.Select(title => new VisitorMutationDto { Type = new EntityID<string>("visitor"), Title = title }).ToList(),
    };

    [Fact]
    public async Task RequestIsRegisteredReadAndCompleted()
    {
        var changed = new TaskCompletionSource<VisitorRequestsStateChangedEvent>();
        // Subscribed before the complete command, so the state change cannot be missed.
        await _client.VisitorRequestStateChanged.AddHandler((context, change) => { changed.TrySetResult(change!); return Task.CompletedTask; });

        var registered = (await _client.VisitorRequestsRegister(new VisitorRequestsRegisterArguments(Request("Anna Smirnova")))).Unwrap().Single();
        var read = (await _client.VisitorRequestsGet(new VisitorRequestsGetArguments(registered.ID))).Unwrap().Single();
        var completed = (await _client.VisitorRequestsComplete(new VisitorRequestsCompleteArguments(registered.ID))).Unwrap().Changes.Single();

        var visitor = read.Visitors.Single();
        // The register handler never sets State, so Created is the state a new request carries by
        // default.
        Assert.Equal(("Anna Smirnova", "visitor", true, RequestStateType.Created), (visitor.Title, visitor.Type.Id, visitor.IsActive, read.State));
        Assert.Equal((registered.ID, RequestStateType.Completed), (completed.Current.ID, completed.Current.State));
        var change = (await changed.Task.WaitAsync(TimeSpan.FromSeconds(60))).Changes.Single();
        Assert.Equal((RequestStateType.Created, RequestStateType.Completed), (change.Old.State, change.Current.State));
    }

    [Fact]
    public async Task AllRequestsAreQueriedPageByPage()
    {
        await _client.VisitorRequestsRegister(new VisitorRequestsRegisterArguments(Enumerable.Range(1, 5).Select(i => Request($"Visitor {i}")))).ThrowIfNotOk();

        // With a page size of two, all five requests come back only if the client keeps querying
        // past the first page; the assertion also checks that they keep their registration order.
        var all = await _client.AllVisitorRequestsByBatchesQuery(new VisitorRequestsQueryArguments { Pagination = new Pagination(2) });

        Assert.Equal(Enumerable.Range(1, 5).Select(i => $"Visitor {i}"), all.Select(x => x.Visitors.Single().Title));
    }

    [Fact]
    public async Task UnknownIdAndAbsentCommandAreAnswered()
    {
        var unknown = await _client.VisitorRequestsGet(new VisitorRequestsGetArguments("absent"));
        // No handler exists for Backup, so the request can only end by its 500 ms timeout.
        var unserved = await _client.Backup(parameters: new RequestParameters { Timeout = TimeSpan.FromMilliseconds(500) });

        Assert.Empty(unknown.Unwrap());
        Assert.Equal(MqttResultState.Timeout, unserved.ResultState);
    }
}
