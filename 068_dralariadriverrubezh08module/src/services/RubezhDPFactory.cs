/*
 * Gives the host a data consumer for each Rubezh device, and no data providers or control readers.
 * The consumer takes the device's root api and, through the api factory, separate person,
 * access-level and timezone apis. Upload clears all three lists on the panel, then writes
 * timezones, levels and people in that order while streaming progress. Update turns one item
 * change into a single create, update or delete call.
 */
using System.Runtime.CompilerServices;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.extensions;
using dralaria.driver.rubezh_08.module.services.api.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_08.module.services;

/// <summary>
/// Hands the host a data consumer per device, which writes the access manager's timezones, levels
/// and people to the panel through the module's own apis.
/// </summary>
internal class RubezhDPFactory(IDriverContext context, IRubezhApiFactory apiFactory, IDataProvider<Person> people,
    IDataProvider<Level> levels, IDataProvider<Timezone> timezones, ILogger<RubezhDPFactory> logger) : IFactoryDataProcessor
{
    public string AsmName => Driver.ASM;

    /// <summary>
    /// Returns null when the uid's controller is not a RubezhDriver, so the host gets no consumer
    /// for it.
    /// </summary>
    public IDataConsumer CreateConsumer(string uid) =>
        context.GetDeviceController(uid) is RubezhDriver driver
            ? new RubezhDataConsumer(driver.GetRoot(uid), apiFactory, people, levels, timezones, logger)
            : null!;

    /// <summary>
    /// No data provider or control reader is offered; both always return null.
    /// </summary>
    public IDataProvider<TData> CreateDataProvider<TData>(string uid) => null!;

    public IControlReader CreateControlReader(string uid) => null!;
}

internal class RubezhDataConsumer(RootNode<IRubezhApi> root, IRubezhApiFactory apiFactory, IDataProvider<Person> people,
    IDataProvider<Level> levels, IDataProvider<Timezone> timezones, ILogger logger) : IDataConsumer
{
    public async IAsyncEnumerable<Progression> Upload([EnumeratorCancellation] CancellationToken token)
    {
        var api = await root.GetApi(token);
        // The three item apis are taken from the factory once for the whole upload.
        var personApi = (await apiFactory.GetPersonApi(root, api, token))!;
        var levelApi = (await apiFactory.GetAccessLevelApi(root, api, token))!;
        var timezoneApi = (await apiFactory.GetTimezoneApi(root, api, token))!;

        // The panel is cleared first, so the links and numbers start afresh.
        foreach (var clear in new[] { personApi.DeleteAll(token), levelApi.DeleteAll(token), timezoneApi.DeleteAll(token) })
        {
            // All three DeleteAll calls were started while the array was built, so they run
            // together and are only awaited here in order. The first failure in that order ends
            // the upload.
            var cleared = await clear;
            if (cleared.Success) continue;
            // A failed clear is reported as a finished step, with the error flag and the api's
            // message.
            yield return new Progression(100, true, DataError.DataProcessingFault, cleared.Error);
            yield break;
        }
        // Progress reaches 10 after clearing, 30 after timezones, 50 after levels, and 100 at the
        // end.
        yield return Progression.Create(10);

        // Timezones go before the levels that use them, and levels before the people that hold them.
        var failed = new List<string>();
        // One failed item does not stop the upload; its uid is kept for the final report. OfType
        // skips nulls and other types in a page.
        await foreach (var page in timezones.GetAllPaged(token))
            foreach (var timezone in page.Items.OfType<Timezone>())
                if (!(await timezoneApi.Create(token, timezone)).Success) failed.Add(timezone.Uid);
        yield return Progression.Create(30);
        await foreach (var page in levels.GetAllPaged(token))
            foreach (var level in page.Items.OfType<Level>())
                if (!(await levelApi.Create(token, level)).Success) failed.Add(level.Uid);
        yield return Progression.Create(50);
        await foreach (var page in people.GetAllPaged(token))
            foreach (var person in page.Items.OfType<Person>())
                if (!(await personApi.Create(token, person)).Success) failed.Add(person.Uid);

        logger.LogDebug(Driver.LogId, "[{0}] Upload done. Failed: {1}", nameof(RubezhDataConsumer), failed.Count);
        yield return failed.Count == 0
            ? Progression.CreateDone("")
            : new Progression(100, true, DataError.DataProcessingFault, "Not written: " + string.Join(", ", failed));
    }

    public async Task<DataError> Update<T>(T oldOne, T newOne, CancellationToken token)
    {
        // The root api is fetched even when the item pair leads to no call.
        var api = await root.GetApi(token);
        // Cases are tried in order. A null old item with a new one creates, two items update, and
        // an old item with no matching new one deletes by the old uid. Any other pair, such as two
        // nulls or another type, counts as success with nothing sent.
        var result = (oldOne, newOne) switch
        {
            (_, Person person) when oldOne is null => await (await apiFactory.GetPersonApi(root, api, token))!.Create(token, person),
            (_, Person person) => await (await apiFactory.GetPersonApi(root, api, token))!.Update(token, person),
            (Person person, _) => await (await apiFactory.GetPersonApi(root, api, token))!.Delete(token, person.Uid),
            (_, Level level) when oldOne is null => await (await apiFactory.GetAccessLevelApi(root, api, token))!.Create(token, level),
            (_, Level level) => await (await apiFactory.GetAccessLevelApi(root, api, token))!.Update(token, level),
            (Level level, _) => await (await apiFactory.GetAccessLevelApi(root, api, token))!.Delete(token, level.Uid),
            (_, Timezone timezone) when oldOne is null => await (await apiFactory.GetTimezoneApi(root, api, token))!.Create(token, timezone),
            (_, Timezone timezone) => await (await apiFactory.GetTimezoneApi(root, api, token))!.Update(token, timezone),
            (Timezone timezone, _) => await (await apiFactory.GetTimezoneApi(root, api, token))!.Delete(token, timezone.Uid),
            _ => new ApiResult(true)
        };
        // The api's error text is dropped; only NoError or DataProcessingFault goes back.
        return result.Success ? DataError.NoError : DataError.DataProcessingFault;
    }
}
