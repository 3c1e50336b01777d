/*
 * Tests the informer client against a catalog held on a local endpoint of the "informer" service
 * on the shared test bus. The handlers check arguments with the informer's validators through
 * Valid, read and write _catalog keyed by name and locale, and record requested names in _asked.
 * The caller then gets a client bound to its own node. Reads take the locale from the request
 * header, falling back to the service configuration's default. The well-known test stores device
 * vendors, categories, models and a composition in the catalog and reads them through the client's
 * cache.
 */
using System.Globalization;
using Brivimex.Bus.Mqtt;
using Brivimex.Service.Informer.Commands;
using Brivimex.Service.Informer.Configuration;
using Brivimex.Service.Informer.Events;
using Brivimex.Service.Informer.Validation;
using FluentValidation;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;

namespace Brivimex.Service.Informer.Tests;

using Bus = Brivimex.Service.Tests.Bus;

/// <summary>
/// The informer client over MQTTnet's broker on loopback, against an informer held on the SDK's
/// local endpoint: catalog entries kept per name and locale (the request's locale, else the
/// configured default), its arguments checked by the informer's validators.
/// </summary>
public class InformerClientTests : IAsyncLifetime
{
    private static readonly TimeSpan Bound = TimeSpan.FromSeconds(60);
    private readonly Bus _bus = new();
    /// <summary>
    /// With this comparer, setting an entry for a name and locale already held replaces it, as the
    /// changed greeting shows.
    /// </summary>
    private readonly Dictionary<CatalogEntryInfo, CatalogEntry> _catalog = new(new CatalogEntryInfoEqualityComparer());
    /// <summary>
    /// Names asked for through EntriesGet, used to show that the well-known cache requests a list
    /// only once.
    /// </summary>
    private readonly List<string> _asked = new();

    public Task InitializeAsync() => _bus.InitializeAsync();

    public Task DisposeAsync() => _bus.DisposeAsync();

    /// <summary>
    /// Data is stored as compact JSON text, so a string such as hello reads back with its quotes,
    /// as the assertions expect.
    /// </summary>
    private static CatalogEntry Entry(string name, string locale, object data) => new() { Info = new CatalogEntryInfo { Name = name, Locale = locale }, Data = new JRaw(JToken.FromObject(data).ToString(Newtonsoft.Json.Formatting.None)) };

    private async Task<IInformerClient> Start()
    {
        var configuration = new InformerServiceConfiguration();
        var service = await _bus.Service("informer");
        var informer = new LocalEndpoint(service, InformerAPI.Signature.WithNode(service.ServiceSignature.Node), "informer");
        // Registered without an argument type and picked out by the EntriesList command name; it
        // answers with every key.
        await informer.Commands.AddHandler(context => context.TryRespondOk(new EntriesListResponse(_catalog.Keys)),
            new DeliveryHandlerParameters { InvokationFilter = DeliveryInvocationFilter.ByName(InformerAPI.Commands.EntriesList) });
        await informer.Commands.AddHandler<EntriesGetArguments>(async (context, arguments) =>
        {
            if (!await Valid(context, new EntriesGetArgumentsValidator(), arguments!)) return;
            // A request with no locale in its header uses the configured default, which the tests
            // show resolves to the en entry.
            var locale = context.Delivery.Header.Locale ?? configuration.LocaleDefault;
            lock (_asked) _asked.AddRange(arguments!.Names);
            // Names with no entry in that locale are dropped, so a single missing entry unwraps to
            // null.
            await context.TryRespondOk(new EntriesGetResponse(arguments.Names.Select(name => _catalog.GetValueOrDefault(new CatalogEntryInfo { Name = name, Locale = locale })).ExceptNull()));
        });
        await informer.Commands.AddHandler<EntriesQueryArguments>(async (context, arguments) =>
        {
            if (await Valid(context, new EntriesQueryArgumentsValidator(), arguments!))
                await context.TryRespondOk(new EntriesQueryResponse(_catalog.Values.Where(entry => entry.Info.Name.Contains(arguments!.Query))));
        });
        await informer.Commands.AddHandler<EntriesSetArguments>(async (context, arguments) =>
        {
            if (!await Valid(context, new EntriesSetArgumentsValidator(), arguments!)) return;
            // Old values are read before the items overwrite them. The first set, which has none,
            // is expected to report two added changes.
            var old = arguments!.Items.Select(entry => _catalog.GetValueOrDefault(entry.Info)).ExceptNull().ToList();
            arguments.Items.ForEach(entry => _catalog[entry.Info] = entry);
            await informer.EventEmit(new EntriesModifiedEvent(arguments.Items, old));
            await context.TryRespondOk(new EntriesSetResponse(arguments.Items, old));
        });
        await informer.Commands.AddHandler<EntriesDeleteArguments>(async (context, arguments) =>
        {
            if (await Valid(context, new EntriesDeleteArgumentsValidator(), arguments!))
                await context.TryRespondOk(new EntriesDeleteResponse(arguments!.Items.Select(info => _catalog.Remove(info, out var entry) ? entry : null).ExceptNull()));
        });
        await informer.Initialize();
        var caller = await _bus.Service("caller", services => services.AddInformerClient());
        return await caller.ServiceProvider.GetInformerClientEndpointFactory().Create(caller.ServiceSignature.Node);
    }

    /// <summary>
    /// The informer checks each command's arguments with its validators and answers a refusal as an error.
    /// </summary>
    private static async Task<bool> Valid<T>(IDeliveryHandlerContext context, IValidator<T> validator, T arguments)
    {
        var result = validator.Validate(arguments);
        // On refusal, the error answer has already been sent. Callers therefore stop on false so
        // that no second answer follows.
        if (!result.IsValid)
            await context.TryRespondError(result.ToString());
        return result.IsValid;
    }

    [Fact]
    public async Task EntriesAreSetReadByLocaleQueriedAndDeleted()
    {
        var client = await Start();
        var modified = new TaskCompletionSource<EntriesModifiedEvent>();
        await client.EntriesModified.AddHandler((context, data) => Task.FromResult(modified.TrySetResult(data!)));

        var set = await client.EntriesSet([Entry("greeting", "en", "hello"), Entry("greeting", "ru", "privet")]).Unwrap();
        var changed = await client.EntrySet(Entry("greeting", "en", "hi")).Unwrap();
        // The ru-RU culture finds the entry stored under ru.
        var russian = await client.EntryGet("greeting", new CultureInfo("ru-RU")).Unwrap();
        var byDefault = await client.EntryGet("greeting").Unwrap();
        var listed = await client.EntriesList().Unwrap();
        var queried = await client.EntriesQuery("greet").Unwrap();
        var deleted = await client.EntryDelete(new CatalogEntryInfo { Name = "greeting", Locale = "ru" }).Unwrap();
        // After ru is deleted, the same lookup comes back empty and unwraps to null.
        var missing = await client.EntryGet("greeting", new CultureInfo("ru")).Unwrap();

        Assert.Equal(2, set.Changes.Count(change => change.Type == EntityModificationType.Added));
        Assert.Equal(("\"hello\"", "\"hi\""), ((string)changed.Changes.Single().Old.Data.Value!, (string)changed.Changes.Single().Current.Data.Value!));
        Assert.Equal(("\"privet\"", "\"hi\""), ((string)russian.Data.Value!, (string)byDefault.Data.Value!));
        Assert.Equal(["en", "ru"], listed.Items.Select(info => info.Locale).Order());
        Assert.Equal(2, queried.Items.Count);
        Assert.Equal("ru", deleted.Items.Single().Info.Locale);
        Assert.Null(missing);
        // The first modified event comes from the two-entry set, hence two changes.
        Assert.Equal(2, (await modified.Task.WaitAsync(Bound)).Changes.Count);
    }

    [Fact]
    public async Task WellKnownDeviceListsAreLoadedOnceAndJoined()
    {
        var client = await Start();
        await client.EntriesSet([
            Entry("device/vendors", "en", new[] { new { name = "brivimex", title = "Brivimex", code = 7 } }),
            Entry("categories/device", "en", new[] { new { name = "nc", title = "Network controller" } }),
            Entry("device/models", "en", new[] { new { vendor = "brivimex", name = "nc8k", title = "NC-8K", categories = new[] { "nc", "unknown" } } }),
            Entry("device/composition/brivimex:nc8k", "en", new { vendor = "brivimex", model = "nc8k", _devices = new[] { new { name = "relay1", type = "out_logical", endpoint = "vm/logical/relay1" } } })
        ]).Unwrap();
        // The cache for the default culture, filled from the catalog on first use.
        var cache = client.WellKnown.DefaultCulture;

        // Joins the vendor and model entries for the signature along with the model's categories;
        // the unknown category is left out.
        var device = await cache.DeviceInformationGet(new DeviceSignature("brivimex", "nc8k", "0042"));
        var again = await cache.DeviceModelGet("brivimex", "nc8k");
        // An unknown vendor and model yield empty fields rather than an error.
        var stranger = await cache.DeviceInformationGet(new DeviceSignature("acme", "x1"));
        // Read from the entry named after vendor:model under device/composition, where out_logical
        // becomes OutputLogical.
        var composition = await cache.ModelCompositionGet(new DeviceSignature("brivimex", "nc8k", "0042"));

        Assert.Equal(("Brivimex", 7), (device.Vendor.Title, device.Vendor.Code));
        Assert.Equal(("NC-8K", "Brivimex"), (device.Model.Title, device.Model.VendorItem.Title));
        Assert.Equal(["Network controller"], device.Model.CategoryItems.Select(category => category.Title));
        // The second lookup returns the same instance, so models are served from the cache rather
        // than fetched again.
        Assert.Same(device.Model, again);
        Assert.Equal((null, null), (stranger.Vendor, stranger.Model));
        Assert.Equal(("relay1", LogicalDevice.LogicalDeviceType.OutputLogical), (composition.Devices.Single().Name, composition.Devices.Single().Type));
        // Several lookups touched the models, yet the informer was asked for that list only once.
        Assert.Equal(1, _asked.Count(name => name == "device/models"));
    }

    [Fact]
    public async Task InvalidEntriesAndArgumentsAreRefused()
    {
        var client = await Start();

        // Each of these is refused by a validator before its handler changes the catalog, which
        // stays empty.
        var blankLocale = await client.EntrySet(Entry("greeting", "", "hello"));
        var noData = await client.EntrySet(new CatalogEntry { Info = new CatalogEntryInfo { Name = "greeting", Locale = "en" } });
        var nothing = await client.EntriesDelete([]);
        var noQuery = await client.EntriesQuery("");
        // A pagination of 0 is refused along with the query.
        var badPage = await client.EntriesQuery("greet", new Pagination(0));

        Assert.All(new MqttResult[] { blankLocale, noData, nothing, noQuery, badPage }, refused => Assert.Equal(MqttResultState.Error, refused.ResultState));
        Assert.Empty(_catalog);
        // A name list containing an empty name is invalid for get.
        Assert.False(new EntriesGetArgumentsValidator().Validate(new EntriesGetArguments(["greeting", ""])).IsValid);
        Assert.True(new EntriesSetArgumentsValidator().Validate(new EntriesSetArguments([Entry("greeting", "en", "hello")])).IsValid);
    }

    [Fact]
    public async Task CommandNoInformerAnswersTimesOut()
    {
        var caller = await _bus.Service("caller", services => services.AddInformerClient());
        var client = await caller.ServiceProvider.GetInformerClientEndpointFactory().Create("absent");

        // No informer runs on this node, so the half-second timeout ends the request.
        var result = await client.EntriesList(new RequestParameters { Timeout = TimeSpan.FromMilliseconds(500) });

        Assert.Equal(MqttResultState.Timeout, result.ResultState);
    }
}
