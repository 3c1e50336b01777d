/*
 * Runs a Suprema BioStar 2 driver for one root node and its tree of devices and doors.
 * DownloadConfiguration loads the device configuration through the root's DeviceLogic and yields
 * the unit tree, and PerformAction turns door action ids into DeviceLogic calls that return a
 * success or error event. PostInitialize runs a connection lifecycle: it builds an API from the
 * root's connection settings and reads its Serve stream. It converts each received model into
 * messages on the root's DataBus, and after any end of the stream, normal or failed, it waits and
 * reconnects until the root token is cancelled. UpdateSettings restarts that lifecycle when root
 * settings change, and a per-root semaphore keeps lifecycles for the same root from overlapping.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using dralaria.boilerplate.data.service;
using dralaria.driver.suprema.module.api;
using dralaria.driver.suprema.module.api.client;
using dralaria.driver.suprema.module.api.models;
using dralaria.driver.suprema.module.custom_fields;
using dralaria.driver.suprema.module.extensions;
using dralaria.driver.suprema.module.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.service.interfaces;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.suprema.module.service;

internal class SupremaDriver : Driver<ISupremaApi>
{
    /// <summary>
    /// Pause after every pass of the serve loop, whether the stream ended normally or by an error,
    /// before reconnecting; 6000 ms is 6 seconds.
    /// </summary>
    private const int RECONNECT_DELAY_MS = 6000;

    private readonly ISupremaApiFactory _apiFactory;
    private readonly IFactory _factory;
    private readonly CustomFieldMapper _customFieldMapper;
    private readonly IDataProvider<boilerplate.data.model.Person> _personProvider;

    public override string Brand => "Suprema";
    public override string Model => "BioStar 2";
    public override string Version => "1.0.0";
    public override string AsmName => "dralaria.driver.suprema";
    public override string ServiceOwner => "AX_SUPREMA";

    /// <summary>
    /// One SemaphoreSlim(1,1) per root, so only one PostInitialize lifecycle per root runs at a
    /// time; this class adds entries on first use and never removes them.
    /// </summary>
    private readonly ConcurrentDictionary<RootNode<ISupremaApi>, SemaphoreSlim> _semaphors = new();

    public SupremaDriver(ILogger<SupremaDriver> logger, IMediator mediator, IStringLocalizer<SupremaDriver> stringLocalizer, ISupremaApiFactory apiFactory, IFactory factory, CustomFieldMapper customFieldMapper, IDataProvider<boilerplate.data.model.Person> personProvider
        ) : base(logger, mediator, stringLocalizer)
    {
        _apiFactory = apiFactory;
        _factory = factory;
        _customFieldMapper = customFieldMapper;
        _personProvider = personProvider;
    }

    /// <summary>
    /// Yields (parent uid, unit) pairs in tree order: the root with an empty parent, then each
    /// device under the root uid followed by its doors under the device uid, so a parent is always
    /// yielded before its children.
    /// </summary>
    protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(RootNode<ISupremaApi> root, IUnit unit, [EnumeratorCancellation] CancellationToken token)
    {
        var logic = root.DeviceLogic;


        // API CALL IN HERE
        SupremaConfig config;
        try
        {
            // A null DeviceLogic becomes an InvalidOperationException, which the general catch
            // below logs and rethrows.
            if (logic == null)
            {
                throw new InvalidOperationException("No logic yet");
            }

            config = await logic.LoadConfigAsync(token);
        }
        catch (ApiException apiError)
        {
            Logger.LogError(apiError, "LoadConfigAsync error");

            // When the response code maps to localized text, the ApiException is replaced by a
            // plain Exception with that text; otherwise the original ApiException is rethrown
            // unchanged.
            var code = Utils.GetResponseCode(apiError);

            var prefixedError = !string.IsNullOrEmpty(code) ? Utils.GetLocalizedAcbError(Localizer, code) : "";

            if (!string.IsNullOrEmpty(prefixedError))
            {
                throw new Exception(prefixedError);
            }

            throw;
        }
        catch (Exception e)
        {
            Logger.LogError(e, "LoadConfigAsync error");
            throw;
        }
        // END API CALL


        // Assign guid to the root if it is not set
        Guid.TryParse(root.Settings.Get("guid", ""), out var rootGuid);
        // TryParse leaves rootGuid as Guid.Empty when the setting is missing or unparseable, so
        // both cases get a new guid; later downloads read the stored value instead of generating
        // another.
        if (rootGuid.Equals(Guid.Empty))
        {
            var guid = Guid.NewGuid().ToString();
            Logger.LogDebug("Assigning guid for {Uid} {Guid}", root.Uid, guid);
            root.Settings.Set("guid", guid);
        }


        yield return ("", root);


        foreach (var device in config.Devices)
        {
            Logger.LogDebug("Creating device Id=\"{Id}\" Name=\"{Name}\"", device.Id, device.Name);
            // The numeric id is stored as an invariant-culture string, so an id of 1234 is always
            // "1234" with no group separators in any locale.
            var deviceUnit = await ConstructUnit(root.Uid, "AX_SUPREMA_DEVICE", device.Name, new Dictionary<string, object>
            {
                { "suprema_id", device.Id.ToString(CultureInfo.InvariantCulture) }
            }, root);

            yield return (root.Uid, deviceUnit);

            foreach (var door in device.Doors)
            {
                Logger.LogDebug("Creating door Id=\"{Id}\" Name=\"{Name}\"", door.Id, door.Name);
                // Each door also copies the root's guid, which was set above, so every door
                // carries the same guid as its root.
                var doorUnit = await ConstructUnit(deviceUnit.Uid, "AX_SUPREMA_DOOR", door.Name, new Dictionary<string, object>
                {
                    { "suprema_id", door.Id.ToString(CultureInfo.InvariantCulture) },
                    { "guid", root.Settings.Get<string>("guid")},
                }, deviceUnit);

                yield return (deviceUnit.Uid, doorUnit);
            }
        }
    }

    protected override async Task<IMessage?> PerformAction(RootNode<ISupremaApi> root, IUnit unit, IAction action, CancellationToken token)
    {
        Logger.LogDebug("PerformAction \"{Action}\" on \"{Uid}\"", action.Id, unit.Uid);

        try
        {
            // A missing DeviceLogic is reported through the general catch as an error event rather
            // than thrown to the caller.
            var logic = root.DeviceLogic ?? throw new InvalidOperationException("PerformAction called while DeviceLogic is not set yet");

            // Door actions
            if (unit.InternalType == "AX_SUPREMA_DOOR")
            {
                var id = unit.Settings.GetSupremaId();

                switch (action.Id)
                {
                    case "LOCK":
                        await logic.DoorLockAsync(id, token);
                        break;
                    case "UNLOCK":
                        await logic.DoorUnlockAsync(id, token);
                        break;
                    case "OPEN":
                        await logic.DoorOpenAsync(id, token);
                        break;
                    case "RELEASE":
                        await logic.DoorReleaseAsync(id, token);
                        break;

                    // An unknown action id on a door becomes an "Action not supported" error
                    // event; units that are not doors skip the switch and get a success event
                    // without any API call.
                    default:
                        throw new Exception("Action not supported");
                }
            }

            Logger.LogDebug("Action \"{Action}\" on \"{Uid}\" completed successfully", action.Id, unit.Uid);

            // The action name key is built from the lowercased id, so "UNLOCK" looks up
            // "act_door_unlock", and its text is inserted into the fmt_cmd_success format.
            return unit.CreateSysInfoEvent(Localizer, string.Format(Localizer["fmt_cmd_success"], Localizer["act_door_" + action.Id.ToLower()]), DateTime.Now);
        }
        catch (ApiException apiError)
        {
            Logger.LogError(apiError, "Action \"{Action}\" on \"{Uid}\" error", action.Id, unit.Uid);

            // Same code-to-text mapping as in DownloadConfiguration; without localized text, the
            // raw exception message is used.
            var code = Utils.GetResponseCode(apiError);

            var prefixedError = !string.IsNullOrEmpty(code) ? Utils.GetLocalizedAcbError(Localizer, code) : "";

            if (!string.IsNullOrEmpty(prefixedError))
            {
                return unit.CreateErrorEvent(Localizer, prefixedError, DateTime.UtcNow);
            }

            return unit.CreateErrorEvent(Localizer, apiError.Message, DateTime.UtcNow);
        }
        catch (Exception e)
        {
            Logger.LogError(e, "Action \"{Action}\" on \"{Uid}\" error", action.Id, unit.Uid);
            return unit.CreateErrorEvent(Localizer, e.Message, DateTime.UtcNow);
        }
    }

    protected override Task UpdateSettings(RootNode<ISupremaApi> root, IUnit? node, ISettings? settings, IDictionary<string, (object? oldVal, object? newVal)> changes, CancellationToken token)
    {
        // Only a change on the root itself with at least one changed key restarts the lifecycle;
        // PostInitialize is started without being awaited, so this method returns at once, and the
        // new lifecycle waits on the semaphore if the old one still holds it.
        if (ReferenceEquals(node, root) && changes.Count > 0)
        {
            Logger.LogDebug("Root settings changed");
            root.CancelTask();
            PostInitialize(root, token);
        }
        return Task.CompletedTask;
    }

    protected override async ValueTask PostInitialize(RootNode<ISupremaApi> root, CancellationToken token)
    {
        var id = Guid.NewGuid();
        // The loop and the semaphore wait use root.Token; the token parameter is used only for the
        // first reset and the final error write.
        var tok = root.Token;
        var sem = _semaphors.GetOrAdd(root, _ => new SemaphoreSlim(1, 1));

        // Wait(0) takes the semaphore without blocking when it is free; otherwise the wait is
        // cancellable, and a cancellation here throws before the try, so Release is never called
        // for a semaphore that was not acquired.
        if (!sem.Wait(0))
        {
            Logger.LogDebug("Lifecycle {LifecycleId} is waiting for previous lifecycle to complete", id);
            await sem.WaitAsync(tok);
        }

        try
        {
            // Every unit in the tree, the root included, goes to UNKNOWN before connecting.
            await resetTreeStateAsync(root, root, token);

            Logger.LogDebug("Lifecycle {LifecycleId} started", id);

            var settings = root.GetConnectionSettings(Localizer, Logger);

            var api = _apiFactory.CreateApi(settings);

            await root.SetupApi(api);

            string? error = null;

            while (!tok.IsCancellationRequested)
            {
                try
                {
                    await foreach (var model in api.Serve(tok))
                    {
                        // Each model type maps to its own converter; any other type yields null
                        // and is dropped.
                        IIxrarenModel[]? models = model switch
                        {
                            // Connection state handle
                            SupremaConnection conn => conn.GetConnectionModels(root, Localizer, _factory),
                            // Events handle
                            WSEvent msg => await msg.CreateEvents(root, _factory, Localizer, _personProvider, tok),
                            // Polling monitoring handle
                            SupremaStatus status => status.CreateStates(root, Localizer, _factory),

                            SupremaUserAudit userAudit => userAudit.CreateModels(root, _factory, Localizer, _customFieldMapper),
                            SupremaUserGroupAudit userGroupAudit => userGroupAudit.CreateModels(root, _factory, Localizer),

                            // Not supported
                            _ => null
                        };


                        // Process result messages
                        if (models != null)
                        {
                            foreach (var msg in models)
                            {
                                await root.DataBus.Write(msg, tok);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.LogDebug(e, "Suprema error");

                    // Decode error code
                    var code = "";
                    // The code is read from the response body first, with TryGetResponseCode as a
                    // fallback when that gives nothing.
                    if (e is ApiException { } apiError)
                    {
                        // code is in Response
                        code = Utils.GetResponseCode(apiError);

                        // If there is no code, disconnected or invalid credentials for example
                        // also there is no content-type
                        if (string.IsNullOrEmpty(code) && Utils.TryGetResponseCode(apiError, out var err))
                        {
                            code = err?.Response?.Code ?? "";
                        }

                    }

                    // Code "1003" leaves states untouched; any other code, including an empty one,
                    // marks the tree DISCONNECTED.
                    var needSetDisconnect = code != "1003";

                    // Display error message in events
                    var newError = e.InnerException?.Message ?? e.Message;
                    // error holds the last published message, so the same failure repeated on each
                    // reconnect is published only once.
                    if (error != newError)
                    {
                        string? publishErr = null;

                        // API constructed error
                        if (!string.IsNullOrEmpty(code))
                        {
                            publishErr = Utils.GetLocalizedAcbError(Localizer, code);
                        }
                        // Common http error
                        else if (e is ApiException { StatusCode: 400 } errPair)
                        {
                            // Invalid host specified
                            publishErr = string.IsNullOrWhiteSpace(errPair.Response) ? $"{Localizer["err_invalid_host_specified"]} ({errPair.Message})" : errPair.Message;
                        }

                        // Errors without a code that are not HTTP 400 publish nothing and leave
                        // error unchanged, so a later error that does publish is not suppressed.
                        // For HTTP 400 with an empty response, the localized invalid-host text is
                        // shown with the message.
                        if (!string.IsNullOrEmpty(publishErr))
                        {
                            var evt = root.CreateErrorEvent(Localizer, publishErr, DateTime.UtcNow);
                            await root.DataBus.Write(evt);
                            error = newError;
                        }
                    }

                    // Network or server error, set all states to disconnected.
                    if (needSetDisconnect)
                    {
                        // The root's states go to DISCONNECTED; only if something changed are
                        // states and events written and the descendants reset to UNKNOWN, with
                        // excludeUnit true so the root stays DISCONNECTED. CancellationToken.None
                        // lets the reset finish during shutdown.
                        var update = Utils.UpdateAllStates(root, Localizer, "DISCONNECTED");
                        if (update.Changed)
                        {
                            await root.DataBus.Write(update.States);
                            await root.DataBus.Write(_factory.CreateEvents(update.Events));

                            await resetTreeStateAsync(root, root, true, CancellationToken.None);
                        }
                    }
                }
                finally
                {
                    // When root.Token is cancelled, this delay throws OperationCanceledException
                    // out of the finally into the outer catch, which ends the loop.
                    await Task.Delay(RECONNECT_DELAY_MS, tok);
                }
            }
        }
        catch (Exception e)
        {
            Logger.LogError(e, "Lifecycle {LifecycleId} error", id);
            // On cancellation no error event is written, but the tree is still reset to UNKNOWN
            // below.
            if (!tok.IsCancellationRequested)
            {

                var evt = root.CreateErrorEvent(Localizer, e.Message, DateTime.UtcNow);
                await root.DataBus.Write(evt, token);
            }

            await resetTreeStateAsync(root, root, CancellationToken.None);
        }
        finally
        {

            // Releasing in finally lets the next lifecycle waiting for this root start.
            sem.Release();
            Logger.LogDebug("Lifecycle {LifecycleId} ended", id);
        }
    }

    /// <summary>
    /// Includes the starting unit itself in the reset.
    /// </summary>
    private async ValueTask resetTreeStateAsync(RootNode<ISupremaApi> root, IUnit unit, CancellationToken token)
    {
        await resetTreeStateAsync(root, unit, false, token);
    }

    /// <summary>
    /// Depth-first over the whole subtree: the unit, unless excluded, and then every child.
    /// Children are always included, so excludeUnit spares only the starting unit, and writes
    /// happen only for units whose states actually changed.
    /// </summary>
    private async ValueTask resetTreeStateAsync(RootNode<ISupremaApi> root, IUnit unit, bool excludeUnit, CancellationToken token)
    {
        if (!excludeUnit)
        {
            var doorStateUpdate = Utils.UpdateAllStates(unit, Localizer, "UNKNOWN");
            if (doorStateUpdate.Changed)
            {
                await root.DataBus.Write(doorStateUpdate.States, token);
                await root.DataBus.Write(_factory.CreateEvents(doorStateUpdate.Events));
            }
        }

        foreach (var child in unit.GetChildren())
        {
            await resetTreeStateAsync(root, child, false, token);
        }
    }
}
