/*
 * Tests the SCM, service and service instance clients against a manager that the test fakes.
 * Registering a service stores it in _services and opens an endpoint for it that answers Get.
 * Starting a service opens an instance endpoint that answers Stop and publishes its state, and the
 * manager then emits a started event. The caller gets all three clients from one service provider,
 * each bound to the scm node. A service or instance client can reach its target only after the
 * matching register or start command has created its endpoint.
 */
using Brivimex.Bus.Mqtt;
using Brivimex.Service.Installer;
using Brivimex.Service.Installer.Dto;
using Brivimex.Service.Scm.Dto;
using Brivimex.Service.Scm.Manager;
using Brivimex.Service.Scm.Manager.Commands;
using Brivimex.Service.Scm.Manager.Events;
using Brivimex.Service.Scm.Manager.Validation;
using Brivimex.Service.Scm.Service;
using Brivimex.Service.Scm.Service.Commands;
using Brivimex.Service.Scm.ServiceInstance;
using Brivimex.Service.Scm.ServiceInstance.States;
using FluentValidation;
using Microsoft.Extensions.DependencyInjection;

namespace Brivimex.Service.Scm.Tests;

using Bus = Brivimex.Service.Tests.Bus;

/// <summary>
/// The SCM clients against a service control manager that the test holds on the SDK's local
/// endpoints: the manager registers services from the packages it knows and starts their
/// instances; each service and each instance has its own endpoint.
/// </summary>
public class ScmClientTests : IAsyncLifetime
{
    private readonly Bus _bus = new();
    /// <summary>
    /// Keyed by service name. Register writes it, get and start read it, and the failure test
    /// checks that it stays empty after a rejected register.
    /// </summary>
    private readonly Dictionary<string, ServiceDto> _services = new();
    private IServiceContext _scm = default!;
    private IServiceProvider _caller = default!;

    public async Task InitializeAsync()
    {
        await _bus.InitializeAsync();
        _scm = await _bus.Service("scm");
        var manager = new LocalEndpoint(_scm, ScmAPI.Signature, "scm");
        await manager.Commands.AddHandler<ServicesRegisterArguments>(async (context, arguments) =>
        {
            // Validation comes first, so a register with an empty package name fails as a whole,
            // and no entry or endpoint is created.
            try { new ServicesRegisterArgumentsValidator().ValidateAndThrow(arguments!); }
            catch (ValidationException invalid) { await context.TryRespondError(invalid.Message); return; }
            var registered = new List<ServiceDto>();
            foreach (var item in arguments!.Items)
            {
                // The name is the desired name when one is given and otherwise the package name:
                // package "archive" with desired name "archive1" is stored as "archive1".
                // Registering the same name again replaces the stored entry.
                var service = _services[item.DesiredServiceName ?? item.PackageName] = new ServiceDto
                {
                    Name = item.DesiredServiceName ?? item.PackageName, Title = item.Title, Startup = item.Startup, RegisteredAt = DateTimeOffset.UtcNow,
                    Package = new PackageDto { Name = item.PackageName, Path = $"/opt/{item.PackageName}", Title = item.PackageName, Categories = new(), RegisteredBy = new() { Name = "installer" }, Start = new Startup { Target = item.PackageName } },
                };
                // The signature carries the service name as a details part, which is how a service
                // client created with that name reaches this endpoint; a name that was never
                // registered has no endpoint.
                var endpoint = new LocalEndpoint(_scm, ServiceAPI.Signature.WithDetailsParts(service.Name), "service");
                // The filter restricts the handler to the Get command. The lambda captures this
                // service object, so it keeps answering with this entry even if _services is later
                // replaced.
                await endpoint.Commands.AddHandler(handler => handler.TryRespondOk(new GetResponse { Item = service }), new DeliveryHandlerParameters { InvokationFilter = DeliveryInvocationFilter.ByName(ServiceAPI.Commands.Get) });
                await endpoint.Initialize();
                registered.Add(service);
            }
            // The registered event carries the same list as the response and is sent before it.
            await manager.EventEmit(new ServicesRegisteredEvent(registered));
            await context.TryRespondOk(new ServicesRegisterResponse(registered));
        });
        await manager.Commands.AddHandler<ServicesGetArguments>((context, arguments) =>
            context.TryRespondOk(new ServicesGetResponse(arguments!.Names.Where(_services.ContainsKey).Select(name => _services[name]))));
        await manager.Commands.AddHandler<ServicesStartArguments>(async (context, arguments) =>
        {
            var started = new List<ServiceInstanceDto>();
            // Names that were never registered are skipped, so starting them returns an empty list
            // rather than an error.
            foreach (var item in arguments!.Items.Where(item => _services.ContainsKey(item.Name)))
            {
                // Every instance gets the id "1", so the instance endpoint is named by the service
                // name paired with "1".
                var instance = new NameInstance(item.Name, "1");
                var endpoint = new LocalEndpoint(_scm, ServiceInstanceAPI.Signature.WithName(instance), "service_instance");
                await endpoint.Commands.AddHandler(handler => handler.TryRespondOk(), new DeliveryHandlerParameters { InvokationFilter = DeliveryInvocationFilter.ByName(ServiceInstanceAPI.Commands.Stop) });
                await endpoint.Initialize();
                // The state is published as soon as the endpoint is up; the test subscribes only
                // after the start command returns and still expects to receive this state.
                await endpoint.StateEmit(new ServiceInstanceState { Name = item.Name, InstanceID = "1" });
                await manager.EventEmit(new ServiceInstanceStartedEvent { Name = item.Name, InstanceID = "1" });
                started.Add(new ServiceInstanceDto { Name = item.Name, InstanceID = "1" });
            }
            await context.TryRespondOk(new ServicesStartResponse(started));
        });
        await manager.Initialize();
        // The test keeps the caller's provider to create the manager, service and instance clients
        // inside each test.
        _caller = (await _bus.Service("caller", services => services.AddScmClient())).ServiceProvider;
    }

    public Task DisposeAsync() => _bus.DisposeAsync();

    [Fact]
    public async Task ServiceIsRegisteredReadAndItsInstanceStarted()
    {
        var scm = await _caller.GetScmClientFactory().Create(_scm.ServiceSignature.Node);
        var started = new TaskCompletionSource<ServiceInstanceStartedEvent>();
        // Subscribed before the start command, so the started event cannot be missed.
        await scm.ServiceInstanceStarted.AddHandler((context, instance) => { started.TrySetResult(instance!); return Task.CompletedTask; });

        // No startup type is given, and the read expects Manual, the value the register item
        // carries by default.
        var registered = (await scm.ServicesRegister(new ServicesRegisterArguments(new ServiceRegisterDto { PackageName = "archive", DesiredServiceName = "archive1", Title = "Archive" }))).Unwrap().Items.Single();
        // The service client is addressed by the registered name and works only because register
        // opened an endpoint under that name.
        var service = await _caller.GetServiceClientFactory().Create(registered.Name, _scm.ServiceSignature.Node);
        var read = (await service.Get()).Unwrap().Item;
        var instance = (await scm.ServicesStart(["archive1"])).Unwrap().Items.Single();
        var instanceClient = await _caller.GetServiceInstanceClientFactory().Create(new NameInstance(instance.Name, instance.InstanceID), _scm.ServiceSignature.Node);
        var state = new TaskCompletionSource<ServiceInstanceState>();
        await instanceClient.StateReceived.AddHandler((context, received) => { state.TrySetResult(received!.Value); return Task.CompletedTask; });

        Assert.Equal(("archive1", "archive", ServiceStartupType.Manual), (read.Name, read.Package.Name, read.Startup));
        Assert.Equal(("archive1", "1"), ((await started.Task.WaitAsync(TimeSpan.FromSeconds(60))).Name, instance.InstanceID));
        Assert.Equal(new ServiceInstanceState { Name = "archive1", InstanceID = "1" }, await state.Task.WaitAsync(TimeSpan.FromSeconds(60)));
        // Stop is answered by the instance endpoint's filtered handler with a bare Ok.
        Assert.True((await instanceClient.Stop()).IsOk);
    }

    [Fact]
    public async Task MissingPackageUnknownNameAndAbsentServiceAreAnswered()
    {
        var scm = await _caller.GetScmClientFactory().Create(_scm.ServiceSignature.Node);

        // An empty package name is a validation error; the test checks only that the message
        // contains the field name.
        var unnamed = await scm.ServicesRegister(new ServicesRegisterArguments(new ServiceRegisterDto { PackageName = "", Title = "Archive" }));
        var unknown = await scm.ServicesGet(new ServicesGetArguments("absent"));
        // No service "absent" exists, so no endpoint answers and the Get ends by its 500 ms
        // timeout.
        var absent = await (await _caller.GetServiceClientFactory().Create("absent", _scm.ServiceSignature.Node)).Get(new RequestParameters { Timeout = TimeSpan.FromMilliseconds(500) });

        Assert.Equal(MqttResultState.Error, unnamed.ResultState);
        Assert.Contains("Package Name", unnamed.Error.Message);
        Assert.Empty(_services);
        Assert.Empty(unknown.Unwrap().Items);
        Assert.Equal(MqttResultState.Timeout, absent.ResultState);
    }
}
