/*
 * Exercises the file manager clients in two ways. Start stands up a file manager on a local
 * endpoint of the "files" service. Its handlers keep registered files in _files by name and work
 * on real files under a per-test temporary directory. It then creates a caller service with the
 * client registered, and tests build clients from the endpoint factory for a given node. The web
 * test instead runs a minimal Kestrel app that issues a token, accepts multipart uploads and
 * serves them back, and points the web client at it.
 */
using Brivimex.Bus.Mqtt;
using Brivimex.Service.FileManager.Commands;
using Brivimex.Service.FileManager.Dto;
using Brivimex.Service.FileManager.Events;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;

namespace Brivimex.Service.FileManager.Tests;

using Bus = Brivimex.Service.Tests.Bus;

/// <summary>
/// The file manager clients: the bus client over MQTTnet's broker on loopback against a file manager
/// held on the SDK's local endpoint, which registers files found on disk; the web client against the
/// file manager's web endpoints (token, upload, download) on Kestrel.
/// </summary>
public class FileManagerClientTests : IAsyncLifetime
{
    private readonly Bus _bus = new();
    private readonly Dictionary<string, FileDto> _files = new();
    /// <summary>
    /// Created when the test instance is built, so each test gets its own directory. It is deleted
    /// with its contents only after the bus is disposed.
    /// </summary>
    private readonly string _directory = Directory.CreateTempSubdirectory("files").FullName;

    public Task InitializeAsync() => _bus.InitializeAsync();

    public async Task DisposeAsync()
    {
        await _bus.DisposeAsync();
        Directory.Delete(_directory, true);
    }

    private async Task<IServiceContext> Start()
    {
        var service = await _bus.Service("files");
        var manager = new LocalEndpoint(service, FileManagerAPI.Signature.WithNode(service.ServiceSignature.Node), "file_manager");
        await manager.Commands.AddHandler<FilesRegisterArguments>(async (context, arguments) =>
        {
            // The batch is refused as a whole if any path is missing, before anything is stored.
            var missing = arguments!.Items.FirstOrDefault(item => !File.Exists(item.Path));
            if (missing is not null)
            {
                await context.TryRespondError($"no file at {missing.Path}");
                return;
            }
            // Name falls back to the file name of the path, and the URL and metadata derive from
            // it. For example, report.txt holding "shift report" gets size 12. The sender in the
            // delivery header becomes RegisteredBy.
            var registered = arguments.Items.Select(item => new FileDto
            {
                Name = item.Name ?? Path.GetFileName(item.Path), Path = item.Path, Description = item.Description, Traits = item.Traits,
                Url = "https://127.0.0.1/files/" + (item.Name ?? Path.GetFileName(item.Path)),
                RegisteredBy = new EntityNameTitle { Name = context.Delivery.Header.Sender },
                Metadata = new FileMetadata { Size = new FileInfo(item.Path).Length, ContentType = "text/plain", CreatedTimestamp = File.GetCreationTimeUtc(item.Path) }
            }).ToList();
            // Keyed by name, so registering the same name again replaces the earlier entry.
            registered.ForEach(file => _files[file.Name] = file);
            await manager.EventEmit(new FilesRegisteredEvent(registered));
            await context.TryRespondOk(new FilesRegisterResponse(registered));
        });
        await manager.Commands.AddHandler<FilesGetArguments>((context, arguments) =>
            context.TryRespondOk(new FilesGetResponse(arguments!.Names.Select(name => _files.GetValueOrDefault(name)).ExceptNull())));
        await manager.Commands.AddHandler<FilesListArguments>((context, arguments) =>
            context.TryRespondOk(new FilesListResponse(_files.Values.Select(file => new FileDigestDto { Name = file.Name, Url = file.Url, RegisteredBy = file.RegisteredBy, Metadata = file.Metadata }), _files.Count, arguments?.Pagination)));
        await manager.Commands.AddHandler<FilesDeleteArguments>(async (context, arguments) =>
        {
            // Names not held are skipped. Only removed entries have their file deleted on disk,
            // and the event and the answer list just those entries.
            var deleted = arguments!.Names.Select(name => _files.Remove(name, out var file) ? file : null).ExceptNull().ToList();
            deleted.ForEach(file => File.Delete(file.Path));
            await manager.EventEmit(new FilesDeletedEvent(deleted));
            await context.TryRespondOk(new FilesDeleteResponse(deleted));
        });
        await manager.Initialize();
        return await _bus.Service("caller", services => services.AddFileManagerClient());
    }

    [Fact]
    public async Task FileIsRegisteredReadReceivedListedAndDeleted()
    {
        var path = Path.Combine(_directory, "report.txt");
        await File.WriteAllTextAsync(path, "shift report");
        var caller = await Start();
        var client = await caller.ServiceProvider.GetFileManagerBusClientEndpointFactory().Create(caller.ServiceSignature.Node);
        var registeredEvent = new TaskCompletionSource<FilesRegisteredEvent>();
        // Subscribed before registering so the event cannot be missed; it is awaited at the end.
        await client.FilesRegistered.AddHandler((context, data) => Task.FromResult(registeredEvent.TrySetResult(data!)));

        var registered = await client.FileRegister(path, new FileTraits { IsHidden = true }).Unwrap();
        var got = await client.FileGet("report.txt").Unwrap();
        using var received = new MemoryStream();
        await client.FileReceive("report.txt", received).Unwrap();
        var listed = await client.FilesList(new FilesListArguments { Pagination = new Pagination(10) }).Unwrap();
        // Deletion comes last so the later assertions can see the file gone from disk and from
        // lookups.
        var deleted = await client.FileDelete("report.txt").Unwrap();

        Assert.Equal(("report.txt", 12L, true), (registered.Name, registered.Metadata.Size, registered.Traits.IsHidden));
        Assert.Equal(registered.Metadata, got.Metadata);
        Assert.Equal("shift report", System.Text.Encoding.UTF8.GetString(received.ToArray()));
        Assert.Equal(("report.txt", 1), (listed.Items.Single().Name, listed.PagedResult.TotalCount));
        Assert.Equal("report.txt", deleted.Name);
        Assert.False(File.Exists(path));
        Assert.Null(await client.FileGet("report.txt").Unwrap());
        Assert.Equal(path, (await registeredEvent.Task.WaitAsync(TimeSpan.FromSeconds(60))).Items.Single().Path);
    }

    [Fact]
    public async Task MissingPathUnknownNameAndAnotherNodeAreRefused()
    {
        var caller = await Start();
        var client = await caller.ServiceProvider.GetFileManagerBusClientEndpointFactory().Create(caller.ServiceSignature.Node);
        // A second client, bound to a node where no file manager runs.
        var remote = await caller.ServiceProvider.GetFileManagerBusClientEndpointFactory().Create("elsewhere");

        var missing = await client.FileRegister(Path.Combine(_directory, "absent.txt"));
        // Receiving a name that was never registered answers Ok with no data, not an error.
        var unknown = await client.FileReceive("absent.txt", new MemoryStream());

        Assert.Equal(MqttResultState.Error, missing.ResultState);
        Assert.Equal((MqttResultState.Ok, null), (unknown.ResultState, unknown.Data));
        // The client bound to the other node fails its receive by throwing instead of returning a
        // result.
        await Assert.ThrowsAsync<InvalidOperationException>(() => remote.FileReceive("report.txt", new MemoryStream()));
    }

    [Fact]
    public async Task CommandNoFileManagerAnswersTimesOut()
    {
        // No file manager is started here, so nothing answers on the node.
        var caller = await _bus.Service("caller", services => services.AddFileManagerClient());
        var client = await caller.ServiceProvider.GetFileManagerBusClientEndpointFactory().Create("absent");

        // The half-second timeout makes the request end with the Timeout state.
        var result = await client.FilesGet(["report.txt"], new RequestParameters { Timeout = TimeSpan.FromMilliseconds(500) });

        Assert.Equal(MqttResultState.Timeout, result.ResultState);
    }

    [Fact]
    public async Task WebClientUploadsWithATokenAndDownloadsTheFile()
    {
        var uploads = new Dictionary<string, (byte[] Content, IFormCollection Form)>();
        var builder = WebApplication.CreateSlimBuilder();
        // Port 0 lets the system pick a free port. The bound address is read from app.Urls after
        // the app starts.
        builder.WebHost.UseUrls("http://127.0.0.1:0");
        await using var app = builder.Build();
        // Only this exact header passes, and the token endpoint hands out tok-1 only for the one
        // accepted login.
        bool Authorized(HttpRequest request) => request.Headers.Authorization == "Bearer tok-1";
        app.MapPost("/auth/token", async (HttpRequest request) =>
        {
            var credentials = await request.ReadFromJsonAsync<Dictionary<string, string>>();
            // Any other login gets 401, which GetToken surfaces as InvalidOperationException.
            return credentials!["login"] == "admin" && credentials["password"] == "secret"
                ? Results.Text("""{"AccessToken":"tok-1","AuthenticationScheme":"Bearer","ValidTo":"2030-01-01T00:00:00Z"}""", "application/json")
                : Results.Unauthorized();
        });
        app.MapPost("/files/upload", async (HttpRequest request) =>
        {
            if (!Authorized(request)) return Results.Unauthorized();
            var form = await request.ReadFormAsync();
            using var content = new MemoryStream();
            await form.Files["File"]!.CopyToAsync(content);
            // Uploads are keyed by the form's Name field, which the download route then looks up.
            uploads[form["Name"].ToString()] = (content.ToArray(), form);
            return Results.Ok();
        });
        app.MapGet("/files/{name}", (string name, HttpRequest request) =>
            !Authorized(request) ? Results.Unauthorized() : uploads.TryGetValue(name, out var upload) ? Results.Bytes(upload.Content) : Results.NotFound());
        await app.StartAsync();
        var path = Path.Combine(_directory, "plan.txt");
        await File.WriteAllTextAsync(path, "floor plan");
        using var client = new FileManagerWebClient(app.Urls.First() + "/");
        var upload = new FileUploadDto { Path = path, Name = "plan", Categories = ["maps", "floors"], Traits = new FileTraits { IsHidden = true }, Ttl = TimeSpan.FromHours(1) };

        Assert.Throws<InvalidOperationException>(() => client.GetToken("admin", "guess"));
        var token = client.GetToken("admin", "secret");
        // Upload returns the HTTP status code, so a missing token shows up as 401 rather than an
        // exception.
        var refused = await client.Upload(upload, null!);
        var accepted = await client.Upload(upload, token);
        using var downloaded = new StreamReader(await client.DownloadAsync("plan", token));

        Assert.Equal(("Bearer tok-1", 401, 200), (token.ToString(), refused, accepted));
        var form = uploads["plan"].Form;
        // The form carries the file name of the path, the categories joined by commas, the traits
        // as dotted fields and the TTL as a time span. IsRequiredAuth arrives as True even though
        // the test set only IsHidden.
        Assert.Equal(("plan.txt", "maps,floors", "True", "True", "01:00:00"), (form.Files["File"]!.FileName, form["Categories"].ToString(), form["Traits.IsHidden"].ToString(), form["Traits.IsRequiredAuth"].ToString(), form["Ttl"].ToString()));
        Assert.Equal("floor plan", await downloaded.ReadToEndAsync());
        await Assert.ThrowsAsync<InvalidOperationException>(() => client.DownloadAsync("absent", token));
    }
}
