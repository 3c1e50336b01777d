/*
 * Pushes person records onto BioSmart readers found under a device root node, either one change at
 * a time or as a full bulk upload with progress reporting. Update sends each change to create,
 * delete, or a delete-then-create. Each of those walks the root's nodes, keeps the ones that map
 * to a reader, and calls the device API once per reader. Upload first stops listening on each
 * controller and resets it together with its readers. It then streams people from the person
 * provider through the private upload iterator and turns the per-person results into throttled
 * progress reports. At the end it restarts listening on the controllers.
 */
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.biosmart2.module.api;
using dralaria.driver.biosmart2.module.api.models;
using dralaria.driver.biosmart2.module.api.models.base_models;
using dralaria.driver.biosmart2.module.consts;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Logging;
using System.Runtime.CompilerServices;

namespace dralaria.driver.biosmart2.module.service;

public class BioSmartDataConsumer : IDataConsumer
{
    /// <summary>
    /// Holds the device API (DeviceLogic), the node tree that is walked for controllers and
    /// readers, and the Token passed when listening is restarted.
    /// </summary>
    private readonly RootNode<IBiosmartApi> _root;
    private readonly ILogger<IBiosmartApi> _logger;
    private readonly IDataProvider<Person> _personProvider;

    public BioSmartDataConsumer(
        RootNode<IBiosmartApi> root,
        ILogger<IBiosmartApi> logger,
        IDataProvider<Person> personProvider,
        IDataProvider<Timezone> timezoneProvider)
    {
        _root = root;
        _logger = logger;
        _personProvider = personProvider;
    }

    /// <summary>
    /// Picks the action by which side is null: a null old value means create, a null new value
    /// means delete, and anything else means update. When both are null, the first arm wins and
    /// create is called with null, which writes nothing.
    /// </summary>
    public async Task<DataError> Update<T>(T oldOne, T newOne, CancellationToken token)
    {
        return (oldOne, newOne) switch
        {
            (null, _) => await create(_root, newOne, token),
            (not null, null) => await delete(_root, oldOne, token),
            _ => await update(_root, oldOne, newOne, token),
        };
    }

    public async IAsyncEnumerable<Progression> Upload([EnumeratorCancellation] CancellationToken token)
    {
        // Fails before any controller is touched if the root has no device API.
        var api = _root.DeviceLogic ?? throw new CoreException("Service cannot be initialized", CoreError.ConnectionError);

        var controllers = new List<BaseBioSmartController>();
        foreach (var unit in _root.GetNodes())
        {
            // Nodes that don't map to a controller are skipped. Only a controller's direct child
            // nodes that map to readers are passed to its reset.
            var baseControllers = BaseBioSmartObject
                .Create(unit) as BaseBioSmartController;

            if (baseControllers is not null)
            {
                var readers = unit
                    .GetNodes()
                    .Select(u =>
                        BaseBioSmartObject.Create(u))
                    .Where(c => c is BaseBioSmartReader)
                    .Select(c => (BaseBioSmartReader)c)
                    .ToArray();
                await api.StopListenController(baseControllers);
                // The controller is recorded before the reset. If the reset throws, the catch
                // below then restarts listening on this controller and on every controller stopped
                // before it.
                controllers.Add(baseControllers);
                try
                {
                    await api.ResetControllerWithChildren(baseControllers, readers, token);
                }
                catch
                {
                    foreach (var stopped in controllers)
                    {
                        await api.StartListenController(stopped, _root.Token);
                    }
                    throw;
                }
            }
        }

        var enumerator = upload(api, token).GetAsyncEnumerator();
        float? lastReported = default;

        // An exception from the iterator is logged and ends the loop instead of propagating, so
        // listening is still restarted afterwards.
        while (!token.IsCancellationRequested)
        {
            try
            {
                if (!await enumerator.MoveNextAsync())
                {
                    break;
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(DriverConsts.LogId, ex.Message);
                break;
            }

            var (success, uid, current, total) = enumerator.Current;
            if (success)
            {
                _logger.LogInformation(DriverConsts.LogId, $"Person with uid = {uid} wrote with success. Progress = ({current}/{total})");
            }
            else
            {
                _logger.LogError(DriverConsts.LogId, $"Person with uid = {uid} wrote with error. Progress = ({current}/{total})");
            }

            // The percentage is rounded to two decimals. A zero total gives 0 instead of dividing
            // by zero.
            var progress = total > 0 ? (float)Math.Round((float)current / (float)total * 100f, 2) : 0f;
            // A report is sent only after progress has risen by at least one point since the last
            // one, and the first result is always reported. With a total of 300: 1/300 gives 0.33
            // and is reported, 2/300 and 3/300 are skipped, and 4/300 gives 1.33 and is reported.
            if (lastReported.HasValue && progress - lastReported.Value < 1f)
            {
                continue;
            }

            yield return new Progression(progress, false, success ? DataError.None : DataError.Unknown, uid);
            lastReported = progress;
        }

        // This runs whether the loop ended normally, by cancellation or by an iterator error. It
        // is followed by a final completed report.
        foreach (var controller in controllers)
        {
            await api.StartListenController(controller, _root.Token);
        }
        yield return new Progression(100f, true, DataError.None, "");
    }

    private async IAsyncEnumerable<(bool, string, int, int)> upload(IBiosmartApi api, CancellationToken token)
    {
        // Counts people across all pages, so current keeps rising from one page to the next.
        int current = 0;

        // Filter naming the device (its root) plus the always access point, so the provider returns
        // people who have access on any unit below it or on the always access point.
        var filter = new Person 
        {
            AccessData = new AccessData(
                new[]
                {
                    FactoryExtension.CreateLevel(
                        uid: "",
                        serialId: 0,
                        name: "",
                        accessPoints: _root
                            .GetNodes(x => x.InternalType == DriverTypes.ROOT)
                            .ToList()
                            .Select(x => FactoryExtension.CreateAccessPoint(
                                uid: x.Uid,
                                name: "",
                                timezone: null,
                                additionalParams: null
                            ))
                            .Append(AccessPoint.AlwaysAccessPoint)
                            .ToList(),
                        additionalParams: null
                    ),
                }, 
                Array.Empty<Level>(),
                Array.Empty<IIdentifier>()
            ) 
        };

        // Each page of people matching the filter is processed as it arrives.
        await foreach (var page in _personProvider.FindAllPaged(filter, token))
        {
            foreach (var one in page.Items)
            {
                current++;

                // The level is chosen per person. A nowhere level wins and writes Timezone.Never.
                // Otherwise an everywhere level writes Timezone.Always. Otherwise the first
                // level's access point for the unit supplies the timezone.
                var access = one.AccessData.Levels
                    .FirstOrDefault();

                var everywhereLevel = one.AccessData.Levels
                    .FirstOrDefault(l => l.IsEverywhere());

                var nowhereLevel = one.AccessData.Levels
                    .FirstOrDefault(l => l.IsNowhere());

                bool success = default;
                try
                {
                    // A write happens only for units the person owns that also map to a reader.
                    foreach (var unit in _root.GetNodes())
                    {
                        if (!one.IsOwner(unit.Uid))
                        {
                            continue;
                        }

                        var reader = BaseBioSmartObject
                            .Create(unit) as BaseBioSmartReader;

                        if (reader is null)
                        {
                            continue;
                        }

                        if (nowhereLevel != null)
                        {
                            await api.WriteUserToReader(reader, one, Timezone.Never, token);
                            continue;
                        }

                        if (everywhereLevel != null)
                        {
                            await api.WriteUserToReader(reader, one, Timezone.Always, token);
                            continue;
                        }

                        if (access != null)
                        {
                            var accessPoint = access.AccessPoints.FirstOrDefault(a => a.Uid == unit.Uid);
                            if (accessPoint == null)
                            {
                                // Throwing here fails the whole person, unlike in create. Writes
                                // already made to earlier readers are not undone.
                                throw new InvalidOperationException($"Not found access point for unit with uid = {reader} and serial = {reader.SerialNumber}");
                            }
                            await api.WriteUserToReader(reader, one, accessPoint.Timezone, token);
                            continue;
                        }

                        // A person with no levels at all fails on the first owned reader.
                        throw new InvalidOperationException($"Person must have access level. Skipped loading user with uid = {one.Uid} to reader with serial = {reader.SerialNumber}");
                    }

                    success = true;
                }
                catch (Exception ex)
                {
                    // A failure is only traced and reported as an unsuccessful result, so one bad
                    // person doesn't stop the upload.
                    _logger.LogTrace(DriverConsts.LogId, ex.Message);
                    success = false;
                }
                // The total reported is the Size of the current page's token.
                yield return (success, one.Uid, current, page.PageToken.Size);
            }
        }
    }

    /// <summary>
    /// Uses the same reader selection and timezone choice as the bulk upload. A missing access
    /// point or level is logged and that reader skipped, and the result is always DataError.None.
    /// Values other than Person are ignored.
    /// </summary>
    private async Task<DataError> create<T>(RootNode<IBiosmartApi> root, T one, CancellationToken token)
    {
        var api = root.DeviceLogic ?? throw new CoreException("Service cannot be initialized", CoreError.ConnectionError);

        if (one is Person person)
        {
            var access = person.AccessData.Levels
                            .FirstOrDefault();

            var everywhereLevel = person.AccessData.Levels
                .FirstOrDefault(l => l.IsEverywhere());

            var nowhereLevel = person.AccessData.Levels
                .FirstOrDefault(l => l.IsNowhere());

            foreach (var unit in _root.GetNodes())
            {
                if (!person.IsOwner(unit.Uid))
                {
                    continue;
                }

                var reader = BaseBioSmartObject
                    .Create(unit) as BaseBioSmartReader;

                if (reader is null)
                {
                    continue;
                }

                if (nowhereLevel != null)
                {
                    await api.WriteUserToReader(reader, person, Timezone.Never, token);
                    continue;
                }

                if (everywhereLevel != null)
                {
                    await api.WriteUserToReader(reader, person, Timezone.Always, token);
                    continue;
                }

                if (access != null)
                {
                    var accessPoint = access.AccessPoints.FirstOrDefault(a => a.Uid == unit.Uid);
                    if (accessPoint == null)
                    {
                        _logger.LogError(DriverConsts.LogId, $"Not found access point for unit with uid = {reader} and serial = {reader.SerialNumber}");
                        continue;
                    }
                    await api.WriteUserToReader(reader, person, accessPoint.Timezone, token);
                    continue;
                }

                _logger.LogError(DriverConsts.LogId, $"Person must have access level. Skipped loading user with uid = {person.Uid} to reader with serial = {reader.SerialNumber}");
            }
        }

        return DataError.None;
    }

    /// <summary>
    /// Replaces the user by deleting the old record from every reader and then writing the new one.
    /// Both results are discarded, so the caller gets DataError.None unless one of the calls
    /// throws.
    /// </summary>
    private async Task<DataError> update<T>(RootNode<IBiosmartApi> root, T oldOne, T newOne, CancellationToken token)
    {
        await delete(root, oldOne, token);
        await create(root, newOne, token);

        return DataError.None;
    }

    private async Task<DataError> delete<T>(RootNode<IBiosmartApi> root, T one, CancellationToken token)
    {
        var api = root.DeviceLogic ?? throw new CoreException("Service cannot be initialized", CoreError.ConnectionError);

        if (one is Person person)
        {
            // Ownership isn't checked here, unlike in create: the person is removed from every
            // node that maps to a reader.
            foreach (var unit in root.GetNodes())
            {
                var reader = BaseBioSmartObject
                    .Create(unit) as BaseBioSmartReader;

                if (reader is null)
                {
                    continue;
                }

                await api.DeleteUserFromReader(reader, person, token);
            }
        }

        return DataError.None;
    }
}
