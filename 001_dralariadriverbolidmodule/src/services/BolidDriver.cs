/*
 * Runs a driver for a Bolid SOAP web service on top of Driver<IContextOrionApi>. It streams the
 * device configuration as units and sends actions to Bolid units through MediatR. It also runs a
 * reconnecting loop that turns incoming items and events into states and messages on the root's
 * data bus. PostInitialize is the long-running part: it migrates the database, checks the IP
 * address against other roots, then stores the API client on the root, where DownloadConfiguration
 * and PerformAction later read it through root.GetApi. UpdateSettings cancels that loop, clears
 * the client and starts a new loop when connection settings change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using AutoMapper;
using dralaria.boilerplate.data.enumeration;
using dralaria.driver.bolid.module.api;
using dralaria.driver.bolid.module.api.interfaces;
using dralaria.driver.bolid.module.api.models;
using dralaria.driver.bolid.module.consts;
using dralaria.driver.bolid.module.interfaces;
using dralaria.driver.bolid.module.mediatr.request;
using dralaria.driver.bolid.module.service;
using dralaria.driver.bolid.module.utils;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.bolid.module.services;

public class BolidDriver : Driver<IContextOrionApi>
{
    private readonly IMapper _mapper;
    /// <summary>
    /// Supplies the grabber, Orion and event APIs; the grabber and event APIs are built from the
    /// Orion client that the root holds.
    /// </summary>
    private readonly IBolidApiFactory _apiFactory;
    private readonly IBolidRepository _repository;
    /// <summary>
    /// Used only to create a short-lived context for the schema migration in PostInitialize.
    /// </summary>
    private readonly IDbContextFactory<BolidContext> _contextFactory;

    public override string Brand => "Bolid";

    public override string Model => "SOAP Web-service";

    public override string Version => "1.0.0";

    public override string AsmName  => "dralaria.driver.bolid";

    public override string ServiceOwner => "AX_BOLID_ROOT";

    public BolidDriver(
        ILogger<BolidDriver> logger,
        IBolidRepository repository,
        IBolidApiFactory apiFactory,
        IMapper mapper,
        IMediator mediator,
        IDbContextFactory<BolidContext> contextFactory,
        IStringLocalizer<BolidDriver> stringLocalizer) : base(logger, mediator, stringLocalizer)
    {
        _mapper = mapper;
        _apiFactory = apiFactory;
        _repository = repository;
        _contextFactory = contextFactory;
    }

    /// <summary>
    /// Yields the root first with an empty id, then one pair per unit from the grabber API. A
    /// failed result ends the stream with a CoreException, and the units already yielded stay with
    /// the consumer.
    /// </summary>
    protected override async IAsyncEnumerable<(string, IUnit)> DownloadConfiguration(
        RootNode<IContextOrionApi> root,
        IUnit unit,
        [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        var settings = root.GetConnectionSettings();
        Logger.LogDebug(Driver.LogId, "Start: Download config {0} {1} at {2}", Brand, Model, settings.IpAddress);

        var ctxOrionApi = await root.GetApi(token);
        var api = await _apiFactory.GetGrubberApi(ctxOrionApi, token);

        yield return ("", root);

        await foreach (var apiResult in api.DownloadConfiguration(root, token))
        {
            if (!apiResult.Success)
            {
                // For example, with Error "timeout" the text is the failed_download_config string,
                // then ". ", then the error_reason format filled with "timeout"; with no error
                // text only the first string is used.
                var error = string.IsNullOrEmpty(apiResult.Error)
                    ? (string) Localizer["failed_download_config"]
                    : string.Join(". ",
                        (string) Localizer["failed_download_config"],
                        string.Format((string) Localizer["error_reason"], apiResult.Error));
                
                var errorEvent = root.CreateErrorEvent(Localizer, error);
                // Written with a default token, so the error still reaches the bus even if the
                // download's token is cancelled.
                await root.DataBus.Write(errorEvent, default);

                throw new CoreException("Failed to download configuration", CoreError.INV_ARGUMENT);
            }

            var (id, bolidUnit) = apiResult.Result;

            yield return (id, bolidUnit);
        }

        Logger.LogDebug(Driver.LogId, "Done: Download config {0} {1} at {2}", Brand, Model, settings.IpAddress);
    }

    protected override async Task<IMessage> PerformAction(RootNode<IContextOrionApi> root, IUnit unit, IAction action, CancellationToken token)
    {
        var settings = root.GetConnectionSettings();
        Logger.LogDebug(Driver.LogId, "Start: Perform action {0} {1} at {2}", Brand, Model, settings.IpAddress);

        var api = await root.GetApi(token);

        // Units that are not IBolidUnit skip the mediator, and the Success of a new ApiResult
        // decides the reply; Bolid units get their result from the handler registered for this
        // Generic request.
        var apiResult = unit is not IBolidUnit bolidUnit
            ? new ApiResult()
            : await Mediator.Send(
                new Generic<(IContextOrionApi, IUnit, IBolidUnit, IAction), IApiResult>((api, root, bolidUnit, action)),
                token);

        Logger.LogDebug(Driver.LogId, "Done: Perform action {0} {1} at {2}", Brand, Model, settings.IpAddress);

        // The outcome is reported as a message rather than thrown: the localized cmnd_executed
        // text on success, or an error event carrying the API error.
        return apiResult.Success 
            ? unit.CreateSysInfoEvent(Localizer, $"{Localizer["cmnd_executed"]}") 
            : unit.CreateErrorEvent(Localizer, apiResult.Error);
    }

    protected override async ValueTask PostInitialize(RootNode<IContextOrionApi> root, CancellationToken token)
    {
        // Runs synchronously before anything else each time PostInitialize starts, including
        // restarts from UpdateSettings.
        using (var context = _contextFactory.CreateDbContext())
            context.Database.Migrate();

        var settings = root.GetConnectionSettings();
        Logger.LogDebug(Driver.LogId, "Start: Post initialize {0} {1} at {2}", Brand, Model, settings.IpAddress);

        // Its own exceptions are caught and logged inside, so startup goes on even when the
        // address is shared.
        await EnsureUseSingleIpAddress(root, token);

        // Holds the previous failure so that repeated errors do not post the same error event on
        // every retry.
        var lastException = new Exception();

        // Each pass marks the root disconnected, sets initial states, builds and stores the
        // client, and checks the replication service. It then marks the root connected and
        // consumes events until the stream ends or throws, after which the root is reset and the
        // loop waits before retrying.
        while (!token.IsCancellationRequested)
        {
            try
            {
                await root
                    .SetState(root.DataBus, root.CreateLocalizedState("DISCONNECTED", Localizer), Localizer, token);

                await root.SetInitStates(root.DataBus, Localizer, token);

                var apiFactory = await _apiFactory.GetOrionApi(settings, token);
                // Stored before the connection check, so GetApi callers see the new client as soon
                // as it exists.
                await root.SetupApi(apiFactory);
                var replResult = await apiFactory.GetReplServiceAsync(token);

                // Jumps to the catch below, so a failed check counts as one retry cycle with the 3
                // s wait.
                if (!replResult.Success)
                    throw new CoreException("Connection failed", CoreError.CONNECTION_FAILED);

                await root
                    .SetState(root.DataBus, root.CreateLocalizedState("CONNECTED", Localizer), Localizer, token);

                var eventApi = await _apiFactory.GetEventApi(apiFactory, token);

                await foreach (var apiResult in eventApi.ProcessEvents(root, token))
                {
                    // An empty BolidType attributes the event to the root itself; otherwise the
                    // unit is looked up by type and numeric id.
                    var unit = string.IsNullOrEmpty(apiResult.BolidType)
                        ? root
                        : FindBolidUnit(root, apiResult.BolidType, apiResult.Id);

                    if (unit is null)
                    {
                        var name = apiResult.Event switch
                        {
                            TItem item => $"State: {item.State}. ItemType: {item.ItemType}",
                            TEvent evt => $"EventId: {evt.EventId}. EventTypeId: {evt.EventTypeId}. Description: {evt.Description}",
                            _ => string.Empty
                        };

                        // The warning is only written when Trace is enabled, so events for unknown
                        // units pass silently at normal log levels.
                        if (Logger.IsEnabled(LogLevel.Trace))
                            Logger.LogWarning(Driver.LogId,
                                "Event of non-existent unit. Id: {0}. BolidType: {1}. {2}",
                                apiResult.Id, string.Join(", ", apiResult.BolidType), name);

                        continue;
                    }

                    switch (apiResult.Event)
                    {
                        case TItem item:
                        {
                            var stateEvent = item.ToState(unit, Localizer, Logger, token);
                            // continue moves to the next event, so unchanged states write nothing
                            // to the bus.
                            if (!stateEvent.Changed)
                                continue;

                            // The states are written before the event that describes the change.
                            await root.DataBus.Write(stateEvent.States, token);
                            await root.DataBus.Write(stateEvent.Event, token);
                            break;
                        }
                        case TEvent evt:
                        {
                            // Maps the Bolid person id to an internal one through links stored per
                            // device id; if no link is found, the inner id is empty.
                            var personLink = await _repository.GetLink<BolidPersonLink>(
                                apiFactory.Context.DeviceId,
                                x => x.BolidPersonLinks,
                                x => x.OuterId == evt.PersonId,
                                token);

                            var innerPersonId = personLink.Success ? personLink.Result.InnerId : string.Empty;

                            var message = evt.ToEvent(unit, innerPersonId, (CardFormat)root.GetCardFromat(), Localizer, Logger,
                                token);

                            await root.DataBus.Write(message, token);
                            break;
                        }
                    }
                }
            }
            catch (OperationCanceledException e)
            {
                Logger.LogTrace(Driver.LogId, e, "Bolid operation cancelled");
            }
            catch (Exception e)
            {
                Logger.LogError(Driver.LogId, e, "Bolid error");

                // An error event is posted only when IsSameException does not match the previous
                // failure.
                if (!lastException.IsSameException(e))
                {
                    // Only HttpRequestException with a status code yields a localized message; all
                    // other exceptions are just logged.
                    var message = e is not HttpRequestException httpFailed || httpFailed.StatusCode is null
                        ? string.Empty
                        : Localizer.GetLocalizedHttpError(httpFailed.StatusCode.Value);

                    if (!string.IsNullOrEmpty(message))
                    {
                        var errorEvent = root.CreateErrorEvent(Localizer, message);
                        await root.DataBus.Write(errorEvent, token);
                    }
                }

                lastException = e;
            }

            // Reached after any exit from the try, whether the stream ended normally or an
            // exception was caught, so the root never stays marked connected between attempts.
            await root
                .SetState(root.DataBus, root.CreateLocalizedState("DISCONNECTED", Localizer), Localizer, token);

            await root.SetInitStates(root.DataBus, Localizer, token);
            // Waits 3000 ms between connection attempts; a cancellation during the wait throws
            // from here, outside the try.
            await Task.Delay(3000, token);
        }

        Logger.LogDebug(Driver.LogId, "Done: Post initialize {0} {1} at {2}", Brand, Model, settings.IpAddress);
    }

    protected override async Task UpdateSettings(
        RootNode<IContextOrionApi> root, IUnit node, ISettings settings, IDictionary<string, (object, object)> changes,
        CancellationToken token)
    {
        // Makes the rest of the method run asynchronously, after control has returned to the
        // caller.
        await Task.Yield();

        var connSettings = root.GetConnectionSettings();
        Logger.LogDebug(Driver.LogId, "Start: Update settings {0} {1} at {2}", Brand, Model, connSettings.IpAddress);

        if (node is RootNode<IContextOrionApi>)
        {
            // Only these four keys force a reconnect; other changes on the root, and any change on
            // child nodes, are only logged.
            var reconnect = changes.Any(x => x.Key
                is "ip_address"
                or "port"
                or "login"
                or "password");

            if (reconnect)
            {
                Logger.LogDebug(Driver.LogId, "Need to reconnect {0} {1} at {2}", Brand, Model, connSettings.IpAddress);
                    
                // The running loop is cancelled and its client dropped first, so no action or upload
                // reaches the old address; the loop is then restarted with the root's token source.
                root.CancelTask();
                await root.SetupApi(null!);
                // Not awaited, so UpdateSettings returns while the new loop runs, and its
                // exceptions are not observed here.
                PostInitialize(root, root.TokenSource.Token);
            }
        }

        Logger.LogDebug(Driver.LogId, "Done: Update settings {0} {1} at {2}", Brand, Model, connSettings.IpAddress);
    }

    /// <summary>
    /// Searches the tree under root for the node whose BolidType and BolidId both match; the caller
    /// treats null as an event for an unknown unit.
    /// </summary>
    private static IUnit? FindBolidUnit(IUnit root, string bolidType, int bolidId)
    {
        return root.GetNode(x => x is IBolidUnit unit && unit.BolidType == bolidType && unit.BolidId == bolidId);
    }

    internal async ValueTask EnsureUseSingleIpAddress(RootNode<IContextOrionApi> currentRoot, CancellationToken token)
    {
        // Compares this root's address with every other registered root, skipping itself by Uid.
        foreach (var uid in Uids)
        {
            if (currentRoot.Uid == uid)
                continue;

            try
            {
                var root = GetRoot(uid);
                var ipAddress = currentRoot.GetConnectionSettings().IpAddress;
                var otherIpAddress = root.GetConnectionSettings().IpAddress;

                // object.Equals compares the two address values, so two roots configured with the
                // same address string match.
                if (Equals(ipAddress, otherIpAddress))
                {
                    var message = currentRoot.CreateSysInfoEvent(Localizer, $"{Localizer["ip_address_already_in_use"]}");
                    await currentRoot.DataBus.Write(message, token);

                    // Caught by the handler below, so it becomes a logged warning and the check
                    // moves on to the next uid; failures from GetRoot are handled the same way.
                    throw new CoreException("IP address already in use", CoreError.INV_ARGUMENT);
                }
            }
            catch (Exception e)
            {
                Logger.LogWarning(Driver.LogId, e, "Failed to ensure use of single IP address. Uid: {uid}", uid);
            }
        }
    }
}
