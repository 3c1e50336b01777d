/*
 * Each test builds a fake authenticator on a LocalEndpoint in an "auth" context, backed by
 * in-memory user and group dictionaries. It then gets a "caller" context with the authenticator
 * client registered and drives it through the client API or the IUserPrincipalResolver that
 * registration supplies. The fake handlers emit an event before each response, so tests subscribe
 * with Next before sending and await the event afterwards. _resolves counts principal-resolve
 * commands, so the resolver's caching can be measured. The last test checks GroupTopicRules
 * directly, without the bus.
 */
using System.Net;
using Brivimex.Authentication;
using Brivimex.Bus.Mqtt;
using Brivimex.Service.Authenticator.Commands;
using Brivimex.Service.Authenticator.Events;
using Microsoft.Extensions.DependencyInjection;

namespace Brivimex.Service.Authenticator.Tests;

using Bus = Brivimex.Service.Tests.Bus;

/// <summary>
/// The authenticator client over MQTTnet's broker on loopback, against an authenticator held on the
/// SDK's local endpoint: it checks passwords and the enabled flag, and the topics a user's group
/// allows, as the contracts say.
/// </summary>
public class AuthenticatorClientTests : IAsyncLifetime
{
    /// <summary>
    /// Upper bound on the wait for any awaited event, so a missing event fails the test.
    /// </summary>
    private static readonly TimeSpan Bound = TimeSpan.FromSeconds(60);
    private readonly Bus _bus = new();
    /// <summary>
    /// Read and written both by the test bodies and by the command handlers, so a handler's changes
    /// are visible to the asserts.
    /// </summary>
    private readonly Dictionary<string, User> _users = new();
    /// <summary>
    /// Operators may subscribe under any +/sys/ topic except +/sys/auth/, and may publish only
    /// under +/sys/files/. For example, "vm/sys/files/events" passes for subscribe and
    /// "vm/sys/auth/commands" is denied.
    /// </summary>
    private readonly Dictionary<string, Group> _groups = new()
    {
        ["operators"] = new Group
        {
            Name = "operators",
            SubscribeTopicRules = new GroupTopicRules { Allow = ["+/sys/#"], Deny = ["+/sys/auth/#"] },
            PublishTopicRules = new GroupTopicRules { Allow = ["+/sys/files/#"] }
        }
    };
    /// <summary>
    /// Incremented with Interlocked because the resolve handler may run off the test thread.
    /// </summary>
    private int _resolves;

    public Task InitializeAsync() => _bus.InitializeAsync();

    public Task DisposeAsync() => _bus.DisposeAsync();

    /// <summary>
    /// The title is the upper-cased name, "anna" → "ANNA", which the listing test checks.
    /// </summary>
    private static User Operator(string name, string password, bool enabled = true) =>
        new() { Name = name, Title = name.ToUpperInvariant(), Password = password, GroupName = "operators", Enabled = enabled };

    private async Task<IServiceContext> Start()
    {
        var service = await _bus.Service("auth");
        // The endpoint takes the authenticator API signature on the auth context's node. Client
        // later addresses the caller context's node, so the tests need both contexts on one node.
        var endpoint = new LocalEndpoint(service, AuthenticatorAPI.Signature.WithNode(service.ServiceSignature.Node), "authenticator");
        await endpoint.Commands.AddHandler<AuthenticateArguments>(async (context, arguments) =>
        {
            var user = _users.GetValueOrDefault(arguments!.Name);
            // Unknown name or wrong password gives "credentials_invalid", a right password on a
            // disabled user gives "disabled", and null means allowed. For example, boris with
            // "secret" passes the password check but is disabled.
            var reason = user is null || user.Password != arguments.Password ? "credentials_invalid" : user.Enabled ? null : "disabled";
            // The event goes out before the response, so a subscription made before sending has
            // seen it by the time the result returns.
            if (reason is null)
                await endpoint.EventEmit(new AuthenticatedEvent { Name = user!.Name, Endpoint = arguments.Endpoint });
            else
                await endpoint.EventEmit(new AuthenticationFailedEvent { Name = arguments.Name, Endpoint = arguments.Endpoint, Reasons = [reason] });
            await context.TryRespondOk(reason is null
                ? new AuthenticateResponse { Result = AuthenticationResultType.Allowed, Principal = new UserPrincipal { Name = user!.Name, Title = user.Title, GroupID = user.GroupName } }
                : new AuthenticateResponse { Result = AuthenticationResultType.Denied, Reasons = [reason] });
        });
        await endpoint.Commands.AddHandler<BusAuthorizeArguments>(async (context, arguments) =>
        {
            // A group is found only for a known, enabled user. An unknown user, a disabled one, or
            // a group name missing from _groups all give null and so a denial.
            var group = _users.TryGetValue(arguments!.Name, out var user) && user.Enabled ? _groups.GetValueOrDefault(user.GroupName) : null;
            // The subscribe topics and the publish topics must each pass their own rule set.
            var allowed = group is not null
                && group.SubscribeTopicRules.Check(arguments.TopicsSubscribe) == AuthenticationResultType.Allowed
                && group.PublishTopicRules.Check(arguments.TopicsPublish) == AuthenticationResultType.Allowed;
            if (allowed)
                await endpoint.EventEmit(new BusAuthorizedEvent { Name = arguments.Name, TopicsSubscribe = arguments.TopicsSubscribe, TopicsPublish = arguments.TopicsPublish });
            else
                await endpoint.EventEmit(new BusAuthorizationDeniedEvent { Name = arguments.Name, TopicsSubscribe = arguments.TopicsSubscribe, TopicsPublish = arguments.TopicsPublish, Reasons = ["topic refused"] });
            // A denial is still answered Ok on the bus; the Denied verdict travels in Result.
            await context.TryRespondOk(new BusAuthorizeResponse { Result = allowed ? AuthenticationResultType.Allowed : AuthenticationResultType.Denied });
        });
        await endpoint.Commands.AddHandler<PrincipalResolveArguments>((context, arguments) =>
        {
            Interlocked.Increment(ref _resolves);
            // Only a known, enabled user yields Allowed with a principal; everything else is a
            // bare Denied.
            return context.TryRespondOk(_users.TryGetValue(arguments!.Name, out var user) && user.Enabled
                ? new PrincipalResolveResponse { Result = AuthenticationResultType.Allowed, Principal = new UserPrincipal { Name = user.Name, GroupID = user.GroupName } }
                : new PrincipalResolveResponse { Result = AuthenticationResultType.Denied });
        });
        await endpoint.Commands.AddHandler<UsersSetArguments>(async (context, arguments) =>
        {
            // The previous records are taken before they are overwritten, so the response can tell
            // an added user from a modified one.
            var old = arguments!.Items.Select(user => _users.GetValueOrDefault(user.Name)).ExceptNull().ToList();
            arguments.Items.ForEach(user => _users[user.Name] = user);
            await endpoint.EventEmit(new UsersModifiedEvent(arguments.Items, old));
            await context.TryRespondOk(new UsersSetResponse(arguments.Items, old));
        });
        // ExceptNull drops names with no user, so an unknown name yields no item instead of a
        // null.
        await endpoint.Commands.AddHandler<UsersGetArguments>((context, arguments) =>
            context.TryRespondOk(new UsersGetResponse(arguments!.Names.Select(name => _users.GetValueOrDefault(name)).ExceptNull())));
        // Remove's out value is the deleted record, which is returned; names not present drop out.
        await endpoint.Commands.AddHandler<UsersDeleteArguments>((context, arguments) =>
            context.TryRespondOk(new UsersDeleteResponse(arguments!.Names.Select(name => _users.Remove(name, out var user) ? user : null).ExceptNull())));
        // The list command takes no typed arguments, so the name filter is what routes it here.
        await endpoint.Commands.AddHandler(context => context.TryRespondOk(new UsersListResponse(_users.Values.Select(user => user.ToSummary()))),
            new DeliveryHandlerParameters { InvokationFilter = DeliveryInvocationFilter.ByName(AuthenticatorAPI.Commands.UsersList) });
        // Initialized only after every handler is added, so no command arrives before its handler
        // exists.
        await endpoint.Initialize();
        return await _bus.Service("caller", services => services.AddAuthenticatorClient());
    }

    private async Task<IAuthenticatorClient> Client()
    {
        var caller = await Start();
        return await caller.ServiceProvider.GetAuthenticatorClientEndpointFactory().Create(caller.ServiceSignature.Node);
    }

    /// <summary>
    /// Subscribes and returns the bounded task without awaiting it, so the test can send first and
    /// await later. When match is null, `null == false` is false and TrySetResult runs. When match
    /// returns false, the comparison is true, TrySetResult is skipped and the task stays pending.
    /// </summary>
    private static async Task<Task<T>> Next<T>(IDeliverySubscription<T> subscription, Func<T, bool>? match = null)
    {
        var received = new TaskCompletionSource<T>();
        await subscription.AddHandler((context, data) => Task.FromResult(match?.Invoke(data!) == false || received.TrySetResult(data!)));
        return received.Task.WaitAsync(Bound);
    }

    [Fact]
    public async Task CredentialsAreCheckedAndTheOutcomeAnnounced()
    {
        _users["anna"] = Operator("anna", "secret");
        _users["boris"] = Operator("boris", "secret", enabled: false);
        var client = await Client();
        var authenticated = await Next(client.Authenticated);
        // Filtered to boris, so anna's wrong-password failure, which comes first, is not the one
        // taken.
        var failed = await Next(client.AuthenticationFailed, failure => failure.Name == "boris");
        var endpoint = IPEndPoint.Parse("127.0.0.1:40001");

        // Four cases in order: granted, wrong password, unknown name, disabled user.
        var granted = await client.Authenticate("anna", "secret", endpoint).Unwrap();
        var wrong = await client.Authenticate("anna", "guess", endpoint).Unwrap();
        var unknown = await client.Authenticate("carl", "secret", endpoint).Unwrap();
        var disabled = await client.Authenticate("boris", "secret", endpoint).Unwrap();

        Assert.Equal((AuthenticationResultType.Allowed, "anna", "operators"), (granted.Result, granted.Principal.Name, granted.Principal.GroupID));
        Assert.All(new[] { wrong, unknown, disabled }, refused => Assert.Equal((AuthenticationResultType.Denied, null), (refused.Result, refused.Principal)));
        Assert.Equal(["credentials_invalid", "credentials_invalid", "disabled"], new[] { wrong, unknown, disabled }.Select(refused => refused.Reasons.Single()));
        Assert.Equal(("anna", endpoint), ((await authenticated).Name, (await authenticated).Endpoint));
        Assert.Equal("disabled", (await failed).Reasons.Single());
    }

    [Fact]
    public async Task BusIsAuthorizedOnlyWithinTheGroupsTopicRules()
    {
        _users["anna"] = Operator("anna", "secret");
        var client = await Client();
        // The first denial is the subscribe to the auth topic, which the last assert checks.
        var denied = await Next(client.BusAuthorizationDenied);

        var subscribe = await client.BusAuthorizeSubscribe("anna", "vm/sys/files/events").Unwrap();
        var publish = await client.BusAuthorizePublsh("anna", "vm/sys/files/commands").Unwrap();
        var refusedSubscribe = await client.BusAuthorizeSubscribe("anna", "vm/sys/auth/commands").Unwrap();
        // "vm/sys/hive/commands" matches no publish allow rule, so the whole request is denied
        // even though the files topic alone would pass.
        var refusedPublish = await client.BusAuthorizePublsh("anna", ["vm/sys/files/commands", "vm/sys/hive/commands"]).Unwrap();
        // carl is unknown, so no group is found and the request is denied.
        var stranger = await client.BusAuthorize("carl", ["vm/sys/files/events"], null).Unwrap();

        Assert.Equal((AuthenticationResultType.Allowed, AuthenticationResultType.Allowed), (subscribe.Result, publish.Result));
        Assert.All(new[] { refusedSubscribe, refusedPublish, stranger }, refused => Assert.Equal(AuthenticationResultType.Denied, refused.Result));
        Assert.Equal(["vm/sys/auth/commands"], (await denied).TopicsSubscribe);
    }

    [Fact]
    public async Task UsersAreSetListedReadAndDeleted()
    {
        var client = await Client();
        // With no match, the first UsersModified event is taken: the one from the first UserSet,
        // hence Added.
        var modified = await Next(client.UsersModified);

        var added = await client.UserSet(Operator("anna", "secret")).Unwrap();
        // The second set for anna finds an old record, so it reports Modified and keeps the old
        // password.
        var changed = await client.UserSet(Operator("anna", "better")).Unwrap();
        var listed = await client.UsersList().Unwrap();
        var missing = await client.UserGet("carl").Unwrap();
        var deleted = await client.UserDelete("anna").Unwrap();

        Assert.Equal((EntityModificationType.Added, EntityModificationType.Modified), (added.Type, changed.Type));
        Assert.Equal(("secret", "better"), (changed.Old.Password, changed.Current.Password));
        Assert.Equal(EntityModificationType.Added, (await modified).Changes.Single().Type);
        Assert.Equal(("anna", "ANNA", "operators"), (listed.Items.Single().Name, listed.Items.Single().Title, listed.Items.Single().GroupName));
        Assert.Null(missing);
        Assert.Equal("better", deleted.Password);
        // The delete went through to the backing dictionary, leaving it empty.
        Assert.Empty(_users);
    }

    [Fact]
    public async Task PrincipalResolverAsksOnceForAGrantedNameAndEachTimeForARefusedOne()
    {
        _users["anna"] = Operator("anna", "secret");
        var resolver = (await Start()).ServiceProvider.GetRequiredService<IUserPrincipalResolver>();

        var first = await resolver.PrincipalResolve("anna");
        var second = await resolver.PrincipalResolve("anna");
        // The second resolve for anna is served from the cache, so only one command was sent.
        Assert.Equal(1, _resolves);
        Assert.Null(await resolver.PrincipalResolve("carl"));
        // Denied names are not cached; each of carl's two resolves sends a command, bringing the
        // count to 3.
        Assert.Null(await resolver.PrincipalResolve("carl"));
        Assert.Equal(3, _resolves);
        // Invalidate drops anna's cached principal, so the next resolve asks again and the count
        // becomes 4.
        resolver.Invalidate("anna");
        await resolver.PrincipalResolve("anna");

        Assert.Equal(("anna", "anna"), (first.Name, second.Name));
        Assert.Equal(4, _resolves);
    }

    [Fact]
    public async Task CommandNoAuthenticatorAnswersTimesOut()
    {
        // No authenticator is started in this test, and the client addresses the node "absent".
        var caller = await _bus.Service("caller", services => services.AddAuthenticatorClient());
        var client = await caller.ServiceProvider.GetAuthenticatorClientEndpointFactory().Create("absent");

        // The 500 ms timeout ends the wait; the null endpoint is never used because no handler
        // answers.
        var result = await client.Authenticate("anna", "secret", null!, new RequestParameters { Timeout = TimeSpan.FromMilliseconds(500) });

        Assert.Equal(MqttResultState.Timeout, result.ResultState);
    }

    [Fact]
    public void TopicRulesDenyFirstThenNeedAnAllowForEveryTopic()
    {
        var rules = new GroupTopicRules { Allow = ["a/#"], Deny = ["a/b"] };

        // Null rules allow any topic; Check is called on a null reference here.
        Assert.Equal(AuthenticationResultType.Allowed, ((GroupTopicRules)null!).Check("x"));
        // Rules with no Allow and no Deny entries allow everything.
        Assert.Equal(AuthenticationResultType.Allowed, new GroupTopicRules().Check("x"));
        Assert.Equal(AuthenticationResultType.Allowed, rules.Check("a/c"));
        Assert.Equal(AuthenticationResultType.Denied, rules.Check("a/b"));
        // "x" matches no Allow entry, and with Allow non-empty that is a denial.
        Assert.Equal(AuthenticationResultType.Denied, rules.Check("x"));
        Assert.Equal(AuthenticationResultType.Allowed, rules.Check(new[] { "a/c", "a/d/e" }));
        Assert.Equal(AuthenticationResultType.Denied, rules.Check(new[] { "a/c", "x" }));
        // One denied topic is enough to deny the whole list.
        Assert.Equal(AuthenticationResultType.Denied, rules.Check(new[] { "a/c", "a/b" }));
        // An empty topic list is allowed.
        Assert.Equal(AuthenticationResultType.Allowed, rules.Check(Array.Empty<string>()));
    }
}
