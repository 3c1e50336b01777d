/*
 * Sends person records to a remote employee API reached through the session held by a root node,
 * and reports failures as error events on that root's data bus. Update picks Create when there is
 * no previous record and the two-record Update otherwise. Both look up the API from the root's
 * device logic and pass every child of the root that is an IBranch along with the person. Upload
 * streams all persons from the provider in one bulk write, turning each write result into a
 * progress item and ending with a 100 item.
 */
using System.Runtime.CompilerServices;
using dralaria.boilerplate.common.extension;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.solderel.module.api.interfaces;
using dralaria.driver.solderel.module.consts;
using dralaria.driver.solderel.module.interfaces;
using dralaria.driver.solderel.module.utils;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using System;
using System.Linq;

namespace dralaria.driver.solderel.module.services;

public class SoldeRelDataConsumer : IDataConsumer
{
    private readonly ILogger _logger;

    private readonly RootNode<ISession> _root;

    private readonly IStringLocalizer Localizer;

    private readonly IDataProvider<Person> _personProvider;

    public SoldeRelDataConsumer(ILogger logger, RootNode<ISession> root, IStringLocalizer localizer,
        IDataProvider<Person> personProvider)
    {
        _logger = logger;
        _root = root;
        Localizer = localizer;
        _personProvider = personProvider;
    }

    /// <summary>
    /// A null old value marks the record as new, so it goes to Create; otherwise old and new go to
    /// the update path. Both receive the injected root.
    /// </summary>
    public async Task<DataError> Update<T>(T? oldOne, T newOne, CancellationToken token)
    {
        return oldOne is null
            ? await Create(_root, newOne, token)
            : await Update(_root, oldOne, newOne, token);
    }

    /// <summary>
    /// Each WriteUsers result becomes one Progression carrying result.Result. A failed result also
    /// posts an error event before its item is yielded. The closing Progression of 100 is yielded
    /// even after failures, so it only marks the end of the stream and not success.
    /// </summary>
    public async IAsyncEnumerable<Progression> Upload([EnumeratorCancellation] CancellationToken token)
    {
        var settings = _root.GetConnectionSettigs();
        _logger.LogDebug(Driver.LogId, "Start: Upload {0} {1} at {2}", "SoldeRel", "Access360", settings.IpAddress);

        var employeeApi = getSoldeRelApi(_root, token)
            .GetEmployeeApi(token);

        await foreach (var result in employeeApi.WriteUsers(_personProvider.GetAll(token), getBranches(_root), token))
        {
            if (result.Success)
            {
                yield return new Progression(result.Result, true, DataError.NoError);
                continue;
            }
            // The event carries a fixed localized upload message, not the failed result's own
            // error text.
            var e = EventExtension.CreateErrorEvent(_root, Localizer, Localizer.GetUploadDataError());
            await _root.DataBus.Write(e, token);
            yield return new Progression(result.Result, false, DataError.RealisationFailed);
        }

        yield return new Progression(100, true, DataError.NoError);
        _logger.LogDebug(Driver.LogId, "Done: Upload {0} {1} at {2}", "SoldeRel", "Access360", settings.IpAddress);
    }

    /// <summary>
    /// The API is fetched before the type check, so a root without device logic throws even for a
    /// non-person value. A non-person value returns InvalidEntityTypeId without any call to the
    /// API.
    /// </summary>
    public async Task<DataError> Create<T>(RootNode<ISession> root, T one, CancellationToken token)
    {
        var settings = root.GetConnectionSettigs();
        var employeeApi = getSoldeRelApi(root, token)
            .GetEmployeeApi(token);

        if (one is Person p)
        {
            var result = await employeeApi.CreateUser(p, getBranches(root), token);
            if (result.Success)
            {
                _logger.LogDebug(Driver.LogId, "User {0} added {1} {2} at {3}", p.Uid, "SoldeRel", "Access360",
                    settings.IpAddress);
                return DataError.NoError;
            }
            // The message for the error code wins, and the raw error text is the fallback. If both
            // are empty, no event is written, but the result is still RealisationFailed.
            var message = Localizer.GetLocalizedError(result.ErrorCode);
            if (string.IsNullOrEmpty(message))
                message = result.Error;
            if (!string.IsNullOrEmpty(message))
            {
                var e = EventExtension.CreateErrorEvent(root, Localizer, message);
                await root.DataBus.Write(e, token);
            }

            return DataError.RealisationFailed;
        }

        return DataError.InvalidEntityTypeId;
    }

    public async Task<DataError> Update<T>(RootNode<ISession> root, T oldOne, T newOne, CancellationToken token)
    {
        var settings = root.GetConnectionSettigs();
        var employeeApi = getSoldeRelApi(root, token)
            .GetEmployeeApi(token);

        // Both values must be persons. If either is not, the nested checks fall through to
        // InvalidEntityTypeId.
        if (newOne is Person pNew)
            if (oldOne is Person pOld)
            {
                var result = await employeeApi.UpdateUser(pOld, pNew, getBranches(root), token);
                if (result.Success)
                {
                    _logger.LogDebug(Driver.LogId, "User {0} updated {1} {2} at {3}", pNew.Uid, "SoldeRel",
                        "Access360", settings.IpAddress);
                    return DataError.NoError;
                }
                var message = Localizer.GetLocalizedError(result.ErrorCode);
                if (string.IsNullOrEmpty(message))
                    message = result.Error;
                if (!string.IsNullOrEmpty(message))
                {
                    var e = EventExtension.CreateErrorEvent(root, Localizer, message);
                    await root.DataBus.Write(e, token);
                }
                return DataError.RealisationFailed;
            }

        return DataError.InvalidEntityTypeId;
    }

    private IEnumerable<IBranch> getBranches(RootNode<ISession> root)
    {
        // The filter is lazy, so it runs over the root's children only when the API enumerates the
        // sequence.
        return root.GetChildren().Where(x => x is IBranch).Cast<IBranch>();
    }

    /// <summary>
    /// Throws ArgumentException when the root has no device logic, and otherwise returns that
    /// session's Api.
    /// </summary>
    private IIDCubeApi getSoldeRelApi(RootNode<ISession> root, CancellationToken token)
    {
        if (root.DeviceLogic == null)
            throw new ArgumentException(nameof(root.DeviceLogic));
        ISession? session = root.DeviceLogic;
        if (session == null) throw new ArgumentException(nameof(session));
        return session.Api;
    }
}
