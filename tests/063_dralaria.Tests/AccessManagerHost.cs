/*
 * Runs an in-process access-manager gRPC server on a loopback port, then builds and starts the
 * driver host through Program.CreateHostBuilder. The server serves a one-node Domain service and a
 * License service that grants no leases. The driver finds the server through a process-wide
 * environment variable. In-memory settings shorten the pull interval, set page sizes of 2 and name
 * the first job, and the driver is given a RecordingProcessor and a proxied device controller.
 * InitializeAsync must run before Store, Context or Scheduler are read, because these resolve from
 * the hosts it creates. DisposeAsync interrupts running jobs, stops both hosts and clears the
 * endpoint variable.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using AccessManager;
using dralaria.boilerplate.client.module.credentials;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.ixraren.driver;
using dralaria.primitives.service.interfaces;
using Grpc.Core;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Norvivio.Bl.Domain;
using Norvivio.Bl.License;
using Quartz;
using Xunit;


// The access-manager host sets IXRAREN_AM_SERVER_ENDPOINT for the whole process, which makes another test's host start
// its access-manager jobs (whose endless passage loop then holds that host's stop), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
namespace dralaria.Tests;

/// <summary>
/// The access-manager stand-in with the Ixraren host's Domain service (one node) and a License
/// service that refuses (no lease for any node), on 127.0.0.1; then the driver host as Program
/// builds it, its clients pointed at the stand-in by this test's own setting.
/// </summary>
public sealed class AccessManagerHost : IAsyncLifetime
{
    /// <summary>
    /// Assigned in InitializeAsync and null until then, so every member that resolves services from
    /// it fails if read before initialization.
    /// </summary>
    public WebApplication Ixraren = null!;
    public IHost Driver = null!;
    public AccessManagerStore Store => Ixraren.Services.GetRequiredService<AccessManagerStore>();
    public IDriverContext Context => Driver.Services.GetRequiredService<IDriverContext>();
    /// <summary>
    /// Made with the fixture, so the driver is given this same instance and tests can inspect it.
    /// </summary>
    public readonly RecordingProcessor Processor = new();
    /// <summary>
    /// The host:port authority of the server's single listener; empty until InitializeAsync has
    /// started it.
    /// </summary>
    public string Endpoint = "";

    public async Task InitializeAsync()
    {
        var builder = WebApplication.CreateBuilder();
        // Port 0 makes the system pick a free port. Cleartext gRPC clients speak HTTP/2 directly,
        // and without TLS Kestrel cannot negotiate the protocol, so the listener is HTTP/2 only.
        builder.WebHost.ConfigureKestrel(o => o.Listen(IPAddress.Loopback, 0, l => l.Protocols = HttpProtocols.Http2));
        builder.Services.AddGrpc();
        // The license service is a DI singleton, and gRPC activates registered services from DI.
        // The test can therefore read Asked on the same instance that answers calls.
        builder.Services.AddAccessManager().AddSingleton<RefusingLicense>();
        Ixraren = builder.Build();
        Ixraren.MapAccessManager();
        Ixraren.MapGrpcService<OneNodeDomain>();
        Ixraren.MapGrpcService<RefusingLicense>();
        await Ixraren.StartAsync();
        Endpoint = new Uri(Ixraren.Urls.First()).Authority;
        // This is process-wide and stays set until DisposeAsync clears it, which is why test
        // parallelization is turned off. The data path is a new temporary directory on each
        // initialization.
        Environment.SetEnvironmentVariable("IXRAREN_AM_SERVER_ENDPOINT", Endpoint);
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);

        // The settings files that Program reads beside the binary; the test's own values go on top.
        Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "iv"));
        // An empty JSON object is written only where a file is missing, so files already beside
        // the binary are kept.
        foreach (var name in new[] { "ixraren.settings", "am.settings", "ixraren.backports", "ixraren.metrics" })
            if (!File.Exists(Path.Combine(AppContext.BaseDirectory, name + ".json")))
                File.WriteAllText(Path.Combine(AppContext.BaseDirectory, name + ".json"), "{}");
        // Binding port 0 and stopping at once yields a free port number, which is handed to the
        // driver as a string under "port".
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        // The in-memory source is added after Program's own configuration, so its keys override
        // the same keys from the settings files. For example, a page size of 2 over three records
        // gives pages of 2 and 1.
        Driver = Program.CreateHostBuilder(new Credentials(), new Dictionary<string, object> { ["ip"] = "127.0.0.1", ["port"] = port.ToString() })
            .ConfigureAppConfiguration(c => c.AddInMemoryCollection(new Dictionary<string, string?>
            {
                ["Passages:IntervalOfPullingPasses"] = "00:00:00.2",
                ["AmConfiguration:ListRequestConfiguration:Person:PageSize"] = "2",
                ["AmConfiguration:ListRequestConfiguration:Person:Includes:IncludePhoto"] = "false",
                ["AmConfiguration:ListRequestConfiguration:Level:PageSize"] = "2",
                ["AmConfiguration:ListRequestConfiguration:Department:PageSize"] = "2",
                ["AmConfiguration:ListRequestConfiguration:Timezone:PageSize"] = "2",
                ["Jobs:0:name"] = "PassageWorker",
            }))
            .ConfigureServices(s => s.AddSingleton<IFactoryDataProcessor>(Processor)
                .AddSingleton(RecordingProcessor.Controller(Processor.AsmName, "device-1")))
            .Build();
        await Driver.StartAsync();
        // The Ixraren host opens the context; the AmFinder trigger is the test's to fire.
        Context.SetContextUID("context-1");
        // With its trigger removed, AmFinder no longer runs on its schedule; tests start it
        // themselves with TriggerJob on its job key.
        await (await Scheduler()).UnscheduleJob(new TriggerKey("AmFinder-trigger"));
    }

    /// <summary>
    /// Resolved from the driver host on every call, so it works only once InitializeAsync has built
    /// that host.
    /// </summary>
    public Task<IScheduler> Scheduler() => Driver.Services.GetRequiredService<ISchedulerFactory>().GetScheduler();

    /// <summary>
    /// Polls every 100 ms, up to seconds × 10 times; the default of 60 gives 600 polls, about a
    /// minute. After that the condition is evaluated once more and asserted, so a timeout fails the
    /// test instead of returning quietly.
    /// </summary>
    public static async Task Until(Func<bool> done, int seconds = 60)
    {
        for (var i = 0; i < seconds * 10 && !done(); i++)
            await Task.Delay(100);
        Assert.True(done());
    }

    /// <summary>
    /// Running jobs are interrupted first, which cancels their tokens. The driver is then given 5
    /// seconds to stop before the access-manager server stops. The data-path variable is left set.
    /// </summary>
    public async Task DisposeAsync()
    {
        var scheduler = await Scheduler();
        foreach (var job in await scheduler.GetCurrentlyExecutingJobs())
            await scheduler.Interrupt(job.JobDetail.Key);
        await Driver.StopAsync(TimeSpan.FromSeconds(5));
        await Ixraren.StopAsync();
        Environment.SetEnvironmentVariable("IXRAREN_AM_SERVER_ENDPOINT", null);
    }
}

/// <summary>
/// Ignores the request and always reports the single node "node-1".
/// </summary>
public class OneNodeDomain : DomainService.DomainServiceBase
{
    public override Task<ListNodesResponse> ListNodes(ListNodesRequest request, ServerCallContext context)
        => Task.FromResult(new ListNodesResponse { Nodes = { new Norvivio.Bl.Events.HostStatus { NodeName = "node-1" } } });
}

public class RefusingLicense : LicenseService.LicenseServiceBase
{
    /// <summary>
    /// Counts GetNodeRestrictions calls. It is incremented with Interlocked because calls can
    /// arrive on different threads while the test reads it.
    /// </summary>
    public int Asked;

    public override async Task GetNodeRestrictions(GetNodeRestrictionsRequest request, IServerStreamWriter<GetNodeRestrictionsResponse> responseStream, ServerCallContext context)
    {
        Interlocked.Increment(ref Asked);
        // Writes one response per requested node, each with an empty Acquired lease set; a request
        // naming no nodes gets no response.
        foreach (var node in request.Nodes)
            await responseStream.WriteAsync(new GetNodeRestrictionsResponse
            {
                NodeRef = new NodeRef { Name = node.Name },
                Restrictions = new NodeRestrictions { Acquired = new LeasesInfo() }
            });
    }
}

/// <summary>
/// A driver module's data processor whose importer keeps what it is handed and whose providers list
/// the records of Data (none for a type it does not hold), with a device of its assembly for
/// DynamicUpdateWorker to find.
/// </summary>
public class RecordingProcessor : IFactoryDataProcessor, IDataConsumer
{
    /// <summary>
    /// Concurrent because Update is called from job threads while tests read the queue. Pairs are
    /// kept in arrival order.
    /// </summary>
    public readonly ConcurrentQueue<(object? Old, object? New)> Updates = new();
    /// <summary>
    /// A plain dictionary that tests fill before starting an import. CreateDataProvider reads it.
    /// </summary>
    public readonly Dictionary<Type, object[]> Data = [];
    public string AsmName => "dralaria.driver.recording";
    /// <summary>
    /// Returns the same instance for every uid, so updates for all consumers land in one queue.
    /// </summary>
    public IDataConsumer CreateConsumer(string uid) => this;
    /// <summary>
    /// A type with no entry gets null instead of an empty provider. Cast is lazy, so an item of the
    /// wrong type throws only when GetAll is enumerated.
    /// </summary>
    public IDataProvider<TData> CreateDataProvider<TData>(string uid) => Data.TryGetValue(typeof(TData), out var items) ? new Listed<TData>(items.Cast<TData>()) : null!;
    public IControlReader CreateControlReader(string uid) => throw new NotSupportedException();

    /// <summary>
    /// Records the old and new values and always reports success.
    /// </summary>
    public Task<DataError> Update<T>(T oldOne, T newOne, CancellationToken token)
    {
        Updates.Enqueue((oldOne, newOne));
        return Task.FromResult(DataError.NoError);
    }

    /// <summary>
    /// Builds an IDeviceController at runtime. Property getters reach Invoke as methods named
    /// get_X, so the two answers serve Uids and AsmName.
    /// </summary>
    public static IDeviceController Controller(string asm, string uid)
    {
        var proxy = DispatchProxy.Create<IDeviceController, DeviceProxy>();
        ((DeviceProxy)(object)proxy).Answers = new() { ["get_Uids"] = new[] { uid }, ["get_AsmName"] = asm };
        return proxy;
    }

    /// <summary>
    /// Only GetAll is supported; it replays the given items. Every other member throws
    /// NotSupportedException.
    /// </summary>
    private class Listed<T>(IEnumerable<T> items) : IDataProvider<T>
    {
        public ValueTask<T?> Get(string uid, CancellationToken token) => throw new NotSupportedException();
        public IAsyncEnumerable<T?> GetAll(CancellationToken token) => items.ToAsyncEnumerable()!;
        public ValueTask<T?> Find(T probe, CancellationToken token) => throw new NotSupportedException();
        public IAsyncEnumerable<T?> FindAll(T? probe, CancellationToken token) => throw new NotSupportedException();
        public IAsyncEnumerable<T?> FindAll(T?[] probe, CancellationToken token) => throw new NotSupportedException();
        public IAsyncEnumerable<PagedResponse<T?>> GetAllPaged(CancellationToken token) => throw new NotSupportedException();
        public IAsyncEnumerable<PagedResponse<T?>> FindAllPaged(T? probe, CancellationToken token) => throw new NotSupportedException();
        public IAsyncEnumerable<PagedResponse<T?>> FindAllPaged(T?[] probe, CancellationToken token) => throw new NotSupportedException();
    }

    public class DeviceProxy : DispatchProxy
    {
        public Dictionary<string, object> Answers = [];
        /// <summary>
        /// A member without an answer returns an empty string when it returns string, and null
        /// otherwise.
        /// </summary>
        protected override object? Invoke(MethodInfo? method, object?[]? args) => Answers.GetValueOrDefault(method!.Name) ?? (method.ReturnType == typeof(string) ? "" : null);
    }
}
