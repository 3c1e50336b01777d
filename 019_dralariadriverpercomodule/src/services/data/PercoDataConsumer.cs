/*
 * Writes person records to a PERCo device behind one root node. Update picks the operation from
 * which argument is null: create when there is no old record, delete when there is no new one,
 * otherwise replace. Each single-record operation opens a person API from the root's device logic,
 * acts only on Person values and disposes the API in finally. Upload streams all persons and
 * timezones from the providers to the device in one pass. It reports progress and stops at the
 * first failed step after posting a system info event on the root's data bus.
 */
using System.Runtime.CompilerServices;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.perco.module.consts;
using dralaria.driver.perco.module.interfaces.resource;
using dralaria.driver.perco.module.services.api.interfaces;
using dralaria.driver.perco.module.services.api.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.perco.module.services.data;

public class PercoDataConsumer : IDataConsumer
{
    private readonly ILogger _logger;

    private readonly IStringLocalizer _localizer;

    private readonly IDataProvider<Person> _personProvider;

    private readonly IDataProvider<Timezone> _timezoneProvider;

    private readonly RootNode<IPercoApi> _root;

    public string Brand => "PERCo";

    public string Model => "S-30";

    public PercoDataConsumer(ILogger logger, RootNode<IPercoApi> root, IStringLocalizer stringLocalizer, IDataProvider<Person> dataProvider, IDataProvider<Timezone> timezoneProvider)
    {
        _logger = logger;
        _localizer = stringLocalizer;
        _personProvider = dataProvider;
        _timezoneProvider = timezoneProvider;
        _root = root;
    }

    /// <summary>
    /// When both are null, oldOne is null, so Create runs with a null newOne; that is not a Person,
    /// so the result is DataError.Operation.
    /// </summary>
    public async Task<DataError> Update<T>(T oldOne, T newOne, CancellationToken token)
    {
        DataError result = ((oldOne == null) ? (await Create(_root, newOne, token)) : ((newOne != null) ? (await Update(_root, oldOne, newOne, token)) : (await Delete(_root, oldOne, token))));
        return result;
    }

    public IAsyncEnumerable<Progression> Upload(CancellationToken token)
    {
        return Upload(_root, token);
    }

    /// <summary>
    /// EnumeratorCancellation lets a token given to WithCancellation reach this iterator. A final
    /// progression of 100 is yielded only when the loop finishes without a failed result.
    /// </summary>
    public async IAsyncEnumerable<Progression> Upload(RootNode<IPercoApi> root, [EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogDebug(DriverConsts.LogId, "Start: Upload {0} {1} at {2}", Brand, Model, root.Settings.Get("address"));
        // The person API is disposed when enumeration ends, including after the early yield break
        // or when the caller stops iterating.
        using (IPersonApi personApi = await getPersonApi(root, token))
        {
            // Access points are the root's children that implement IAccessPoint, sent to the
            // device together with the users.
            IEnumerable<IAccessPoint> accessPoints = root.GetChildren().OfType<IAccessPoint>();
            await foreach (ApiResult<float> current in personApi.WriteUsers(_personProvider.GetAll(token), _timezoneProvider.GetAll(token), accessPoints, token))
            {
                if (!current.IsOK)
                {
                    // On the first failed result, a localized system info event goes to the data
                    // bus first. Then a progression marked not done with DataError.Exception is
                    // yielded and the stream stops.
                    IEvent e = root.CreateSysInfoEvent(_localizer, (string)_localizer["upload_data_error"]);
                    await root.DataBus.Write(e, token);
                    yield return new Progression(current.Result, isDone: false, DataError.Exception);
                    yield break;
                }
                yield return new Progression(current.Result);
            }
            yield return new Progression(100f);
            _logger.LogDebug(DriverConsts.LogId, "Done: Upload {0} {1} at {2}", Brand, Model, root.Settings.Get("address"));
        }
    }

    public async Task<DataError> Create<T>(RootNode<IPercoApi> root, T one, CancellationToken token)
    {
        // The API is fetched before the try, so if getPersonApi throws there is nothing to
        // dispose.
        IPersonApi api = await getPersonApi(root, token);
        try
        {
            IEnumerable<IAccessPoint> accessPoints = root.GetChildren().OfType<IAccessPoint>();
            if (one is Person person)
            {
                ApiResult apiResult = await api.CreateUser(person, accessPoints, token);
                if (apiResult.IsOK)
                {
                    _logger.LogDebug(DriverConsts.LogId, "User {0} (SerialId {1}) added {2} {3} at {4}", person.Uid, person.SerialId, Brand, Model, root.Settings.Get("address"));
                    return DataError.None;
                }
                return DataError.Exception;
            }
            // Values that are not Person are rejected without any call to the device.
            return DataError.Operation;
        }
        finally
        {
            if (api !=null)
            {
                api.Dispose();
            }
        }
    }

    /// <summary>
    /// A replace is done as delete then create. If the delete fails, nothing is created. If the
    /// delete succeeds but newOne is not a Person, the old user stays removed and
    /// DataError.Operation is returned.
    /// </summary>
    public async Task<DataError> Update<T>(RootNode<IPercoApi> root, T oldOne, T newOne, CancellationToken token)
    {
        IPersonApi api = await getPersonApi(root, token);
        try
        {
            IEnumerable<IAccessPoint> aps = root.GetChildren().OfType<IAccessPoint>();
            // When oldOne is not a Person, the delete step is skipped and only the create runs.
            if (oldOne is Person person)
            {
                ApiResult apiResult = await api.DeleteUser(person, token);
                if (!apiResult.IsOK)
                {
                    return DataError.Exception;
                }
            }
            Person newPerson = newOne as Person;
            if (newPerson != null)
            {
                ApiResult apiResult = await api.CreateUser(newPerson, aps, token);
                if (apiResult.IsOK)
                {
                    _logger.LogDebug(DriverConsts.LogId, "User {0} (SerialId {1}) updated {2} {3} at {4}", newPerson.Uid, newPerson.SerialId, Brand, Model, root.Settings.Get("address"));
                    return DataError.None;
                }
                return DataError.Exception;
            }
            return DataError.Operation;
        }
        finally
        {
            if (api !=null)
            {
                api.Dispose();
            }
        }
    }

    public async Task<DataError> Delete<T>(RootNode<IPercoApi> root, T one, CancellationToken token)
    {
        // Unlike Create and Update, a successful delete writes no debug log.
        IPersonApi api = await getPersonApi(root, token);
        try
        {
            if (one is Person person)
            {
                ApiResult apiResult = await api.DeleteUser(person, token);
                if (apiResult.IsOK)
                {
                    return DataError.None;
                }
                return DataError.Exception;
            }
            return DataError.Operation;
        }
        finally
        {
            if (api !=null)
            {
                api.Dispose();
            }
        }
    }

    private static async Task<IPersonApi> getPersonApi(RootNode<IPercoApi> root, CancellationToken token)
    {
        IPercoApi percoApi = root.DeviceLogic;
        // A root without device logic raises ArgumentException. Otherwise the awaited person API
        // goes to the caller, which disposes it.
        return (percoApi == null) ? throw new ArgumentException("sessionApi") : (await percoApi.GetPersonApi(token));
    }
}
