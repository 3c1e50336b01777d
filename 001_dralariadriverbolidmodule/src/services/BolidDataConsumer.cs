/*
 * Sends person records to the Bolid SOAP web service, either as a full upload of every person from
 * the provider or as single create, update and delete calls. Each path gets the API from a root
 * node, gets a person API for it from the factory, then reads the async result stream that call
 * returns. Failures become localized log entries or error events written to the root's data bus.
 * The upload reports progress and counts failures without stopping, while the single-record calls
 * stop at the first failed result. The three-argument Update chooses between create, delete and
 * update by which argument is null.
 */
using System.Runtime.CompilerServices;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.bolid.module.api.interfaces;
using dralaria.driver.bolid.module.consts;
using dralaria.driver.bolid.module.utils;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.@extension;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.bolid.module.services;

/// <summary>
/// The root passed to the constructor is used only by Upload and the three-argument Update; the
/// other methods work on whatever root they are given.
/// </summary>
internal class BolidDataConsumer(ILogger logger, IStringLocalizer localizer, IBolidApiFactory apiFactory, IDataProvider<Person> personProvider, RootNode<IContextOrionApi> root) : IDataConsumer
{
    private readonly ILogger               _logger       = logger;
    private readonly IStringLocalizer      _localizer    = localizer;
    private readonly IBolidApiFactory      _apiFactory   = apiFactory;
    private readonly IDataProvider<Person> _personProvider = personProvider;
    private readonly RootNode<IContextOrionApi> _root         = root;

    public async IAsyncEnumerable<Progression> Upload([EnumeratorCancellation] CancellationToken token)
    {
        // Only the address is taken from the connection settings, and it is used only in the debug
        // log lines.
        var (ip, _, _, _) = _root.GetConnectionSettings();
        _logger.LogDebug(Driver.LogId, "Start: Upload {0} {1} at {2}", "Bolid", "SOAP Web-service", ip);
        
        var api      = await _root.GetApi<IContextOrionApi>(token);
        var personApi = await _apiFactory.GetPersonApi(api,  token);
        var errors     = 0;
        // Every person from the provider goes through one CreateUsers stream, so a single result
        // stream covers the whole upload.
        var enumerable = personApi.CreateUsers(_personProvider.GetAll(token), _root, token);

        await foreach (var result in enumerable)
        {
            // A failed result is logged and counted, but no progress is yielded for it and the
            // loop goes on to the next result.
            if (!result.Success)
            {
                _logger.LogError(Driver.LogId, string.IsNullOrEmpty(result.Error) ? _localizer["upload_data_error"] : string.Join(". ", _localizer["upload_data_error"], string.Format(_localizer["error_reason"], result.Error))); 
                ++errors;
                continue;
            }

            // The value carried by each successful result is reported as the progress value.
            yield return new Progression(result.Result, true, DataError.NoError);
        }

        // After the stream ends, a final progress of 100 is always yielded. For example, 3 failed
        // results give a failed 100 with RealisationFailed and an error event whose reason is
        // formatted with 3. With no failures, a successful 100 and an info event are sent instead.
        if (errors > 0)
        {
            yield return new Progression(100, false, DataError.RealisationFailed);

            var reason = string.Format(_localizer["upload_data_completed_with_errors"], errors);
            var @event = _root.CreateErrorEvent(_localizer, reason);
            await _root.DataBus.Write(@event, token);
        }
        else
        {
            yield return new Progression(100, true, DataError.NoError);

            var @event = _root.CreateSysInfoEvent(_localizer, _localizer["upload_data_completed"]);
            await _root.DataBus.Write(@event, token);
        }
        
        _logger.LogDebug(Driver.LogId,"Done: Upload {0} {1} at {2}", "Bolid", "SOAP Web-service", ip);
    }

    public async Task<DataError> Create<T>(RootNode<IContextOrionApi> root, T one, CancellationToken token)
    {
        var (ip, _, _, _) = root.GetConnectionSettings();
        
        // Unlike Upload, the single-record methods call the GetApi overload that takes
        // TimeSpan.Zero.
        var api       = await root.GetApi<IContextOrionApi>(TimeSpan.Zero, token);
        var personApi = await _apiFactory.GetPersonApi(api, token);
        
        // The API is fetched before this type check, so a non-Person argument still causes that
        // fetch and then returns NotChanged.
        if (one is not Person userAdded)
        {
            return DataError.NotChanged;
        }

        var enumerable = personApi.CreateUser(userAdded, root, token);
        
        // Successful results are skipped. The first failure writes one error event and returns
        // RealisationFailed without reading the rest of the stream. NoError is returned only when
        // every result succeeded, which includes an empty stream.
        await foreach (var result in enumerable)
        {
            if (result.Success)
            {
                continue;
            }

            var reason = string.IsNullOrEmpty(result.Error)
                ? _localizer["failed_create_user"]
                : string.Join(". ", _localizer["failed_create_user"], string
                        .Format(_localizer["error_reason"], result.Error));
                    
            // This event is written with CancellationToken.None, so cancelling the caller's token
            // does not cut short the write, unlike in Update and Delete.
            await root.DataBus.Write(root.CreateErrorEvent(_localizer, reason), CancellationToken.None);

            return DataError.RealisationFailed;
        }

        _logger.LogDebug(Driver.LogId, "User {0} added {1} {2} at {3}", userAdded.Uid, "Bolid", "SOAP Web-service", ip);
        return DataError.NoError;
    }

    public async Task<DataError> Update<T>(RootNode<IContextOrionApi> root, T oldOne, T newOne, CancellationToken token)
    {
        var (ip, _, _, _) = root.GetConnectionSettings();
        
        var api       = await root.GetApi<IContextOrionApi>(TimeSpan.Zero, token);
        var personApi = await _apiFactory.GetPersonApi(api, token);

        // Both arguments must be Person; if either is not, nothing is sent.
        if (oldOne is not Person userBefore || newOne is not Person userAfter)
        {
            return DataError.NotChanged;
        }

        var enumerable = personApi.UpdateUser(userBefore, userAfter, root, token);

        await foreach (var result in enumerable)
        {
            if (result.Success)
            {
                continue;
            }

            var reason = string.IsNullOrEmpty(result.Error)
                ? _localizer["failed_update_user"]
                : string.Join(". ", _localizer["failed_update_user"], string
                        .Format(_localizer["error_reason"], result.Error));
                    
            await root.DataBus.Write(root.CreateErrorEvent(_localizer, reason), token);

            return DataError.RealisationFailed;
        }

        _logger.LogDebug(Driver.LogId, "User {0} updated {1} {2} at {3}", userAfter.Uid, "Bolid", "SOAP Web-service", ip);
        
        return DataError.NoError;
    }

    public async Task<DataError> Delete<T>(RootNode<IContextOrionApi> root, T one, CancellationToken token)
    {
        var (ip, _, _, _) = root.GetConnectionSettings();
        
        var api       = await root.GetApi<IContextOrionApi>(TimeSpan.Zero, token);
        var personApi = await _apiFactory.GetPersonApi(api, token);

        if (one is not Person userOld)
        {
            return DataError.NotChanged;
        }

        // Unlike create and update, the delete call is given only the person and the token, not
        // the root.
        var enumerable = personApi.DeleteUser(userOld, token);

        await foreach (var result in enumerable)
        {
            if (result.Success)
            {
                continue;
            }

            var reason = string.IsNullOrEmpty(result.Error)
                ? _localizer["failed_delete_user"]
                : string.Join(". ", _localizer["failed_delete_user"], string
                        .Format(_localizer["error_reason"], result.Error));
                    
            await root.DataBus.Write(root.CreateErrorEvent(_localizer, reason), token);

            return DataError.RealisationFailed;
        }

        _logger.LogDebug(Driver.LogId, "User {0} deleted {1} {2} at {3}", userOld.Uid, "Bolid", "SOAP Web-service", ip);
        
        return DataError.NoError;
    }

    /// <summary>
    /// A null old value means a create and a null new value means a delete. If both are null,
    /// Create receives null, fails the Person check and returns NotChanged.
    /// </summary>
    public Task<DataError> Update<T>(T? oldOne, T? newOne, CancellationToken token)
    {
        return oldOne is null 
                   ? Create(_root, newOne!, token) 
                   : newOne is null 
                       ? Delete(_root, oldOne, token) 
                       : Update(_root, oldOne, newOne, token);
    }
}
