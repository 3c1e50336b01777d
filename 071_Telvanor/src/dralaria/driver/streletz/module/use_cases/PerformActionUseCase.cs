/*
 * Runs one action on a unit: it checks that the root has device logic, picks the first injected
 * executor whose CanExecute accepts the unit and action, and awaits that executor. Every outcome
 * comes back as an IMessage. On success that is the executor's result. Otherwise it is an
 * ACTION_FAILED event built by the unit, when the connection is absent, no executor matches, or
 * execution throws.
 */
using dralaria.driver.streletz.module.api;
using dralaria.driver.streletz.module.consts;
using dralaria.driver.streletz.module.use_cases.actions;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.streletz.module.use_cases;

public sealed class PerformActionUseCase : IUseCase<PerformActionRequest, IMessage>
{
    /// <summary>
    /// Executors are checked in enumeration order, and the first one that accepts wins, so
    /// registration order decides which runs when several match.
    /// </summary>
    private readonly IEnumerable<IActionExecutor> _actionExecutors;
    private readonly ILogger<PerformActionUseCase> _logger;
    private readonly IStringLocalizer _localizer;

    public PerformActionUseCase(
        IEnumerable<IActionExecutor> actionExecutors,
        ILogger<PerformActionUseCase> logger,
        IStringLocalizer<DeviceCommandActionExecutor> localizer)
    {
        _actionExecutors = actionExecutors;
        _logger = logger;
        _localizer = localizer;
    }

    public async Task<IMessage> ExecuteAsync(PerformActionRequest request, CancellationToken token)
    {
        _logger.LogInformation(DriverConst.LogId, 
            "Attempting to perform action {ActionId} on unit {UnitUid} (type: {UnitType})",
            request.Action.Id, request.Unit.Uid, request.Unit.InternalType);

        // Get the API connection
        if (request.Root.DeviceLogic == null)
        {
            // A missing DeviceLogic ends the call before any executor is consulted. The event's
            // title and description are localized strings looked up by lower-cased enum member
            // names.
            _logger.LogError(DriverConst.LogId, "API connection not available");
            return request.Unit.CreateEvent(
                "ACTION_FAILED",
                _localizer[nameof(StreletzEvents.ACTION_FAILED).ToLower()],
                _localizer[nameof(StreletzEvents.API_NOT_CONNECTION).ToLower()]);
        }

        // Find appropriate executor
        var executor = _actionExecutors.FirstOrDefault(e => e.CanExecute(request.Unit, request.Action));
        // No matching executor is reported through a warning log and a failure event rather than
        // an exception.
        if (executor == null)
        {
            var errorMsg = $"No executor found for action {request.Action.Id} on unit type {request.Unit.InternalType}";
            _logger.LogWarning(DriverConst.LogId, errorMsg);
            return request.Unit.CreateEvent("ACTION_FAILED", _localizer[nameof(StreletzEvents.ACTION_FAILED).ToLower()]);
        }

        // Only the executor call and its success log sit inside the try. Any exception, including
        // cancellation through the token, becomes a failure event instead of propagating to the
        // caller.
        try
        {
            // Execute the action
            var result = await executor.ExecuteAsync(request.Root, request.Unit, request.Action, token);

            _logger.LogInformation(DriverConst.LogId, 
                "Successfully performed action {ActionId} on unit {UnitUid}", 
                request.Action.Id, request.Unit.Uid);
            
            return result;
        }
        catch (Exception ex)
        {
            _logger.LogError(DriverConst.LogId, ex, 
                "Failed to perform action {ActionId} on unit {UnitUid}: {ErrorMessage}", 
                request.Action.Id, request.Unit.Uid, ex.Message);
            
            // Unlike the earlier failure paths, this event uses fixed, unlocalized text and embeds
            // the exception message.
            return request.Unit.CreateEvent("ACTION_FAILED", "ACTION_FAILED", $"Action execution failed: {ex.Message}");
        }
    }
}

/// <summary>
/// Request payload for <see cref="PerformActionUseCase"/> describing the action to execute.
/// </summary>
/// <param name="Root">Root context representing the integration instance.</param>
/// <param name="Unit">Physical or logical unit that is targeted by the action.</param>
/// <param name="Action">Action metadata including identifier, arguments and targets.</param>
public sealed record PerformActionRequest(
    RootNode<IStreletzGateway> Root,
    IUnit Unit,
    IAction Action);
