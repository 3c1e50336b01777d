/*
 * Decides whether a unit's action maps to a device command. When it does, it sends that command
 * through the gateway and turns the outcome into an event message. CanExecute refuses every user
 * management action id, accepts any pair that DeviceCommandMap supports, and always accepts the
 * two messaging ids. ExecuteAsync resolves the command guid and arguments, targets the unit's
 * device id, sends one command container and reports ACTION_COMPLETED. An empty guid, a missing
 * device id, an absent gateway or a thrown exception each end in ACTION_FAILED instead, and only
 * cancellation escapes as an exception.
 */
using dralaria.driver.streletz.module.api;
using dralaria.driver.streletz.module.consts;
using dralaria.driver.streletz.module.utils;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.streletz.module.use_cases.actions;

/// <summary>
/// Action executor for device-level commands like siren control, zone operations, etc.
/// </summary>
public sealed class DeviceCommandActionExecutor : IActionExecutor
{
    private readonly ILogger<DeviceCommandActionExecutor> _logger;
    private readonly IStringLocalizer _localizer;

    public DeviceCommandActionExecutor(ILogger<DeviceCommandActionExecutor> logger, 
        IStringLocalizer<DeviceCommandActionExecutor> localizer)
    {
        _logger = logger;
        _localizer = localizer;
    }

    /// <summary>
    /// The user management check runs first, so those ids are refused even if the command map
    /// listed them for this unit type.
    /// </summary>
    public bool CanExecute(IUnit unit, IAction action)
    {
        if (IsUserManagementAction(action.Id))
        {
            return false;
        }

        if (DeviceCommandMap.IsCommandSupported(unit.InternalType, action.Id))
        {
            return true;
        }

        // The messaging ids are accepted without consulting the map; if the guid resolved for them
        // is empty, ExecuteAsync later reports them as unsupported.
        return action.Id == DriverAction.SEND_SMS || action.Id == DriverAction.SEND_MESSAGE;
    }

    public async Task<IMessage> ExecuteAsync(RootNode<IStreletzGateway> root, IUnit unit,
        IAction action, CancellationToken token)
    {
        // Cancellation is checked before any lookup, while a missing gateway is returned as a
        // failure event rather than thrown.
        token.ThrowIfCancellationRequested();

        var api = root.DeviceLogic;
        if (api == null)
        {
            return CreateErrorMessage(unit, "API connection not available");
        }

        try
        {
            // An empty command guid is the only signal here that the action has no mapping for
            // this unit type.
            var (commandGuid, args) = GetCommandForAction(unit, action);
            if (commandGuid == Guid.Empty)
            {
                _logger.LogWarning(DriverConst.LogId, "Action {ActionId} not supported for unit type {UnitType}",
                    action.Id, unit.InternalType);
                return CreateErrorMessage(unit, $"Action {action.Id} not supported for unit type {unit.InternalType}");
            }

            // This check comes after the command lookup, so an unmapped action on a unit with no
            // device id is reported as unsupported, not as misconfigured.
            var deviceId = unit.GetDeviceId();
            if (deviceId == Guid.Empty)
            {
                _logger.LogError(DriverConst.LogId, "Invalid or missing device ID in settings for unit: {UnitUid}", unit.Uid);
                return CreateErrorMessage(unit, $"Invalid device configuration for unit: {unit.Uid}");
            }

            // Each call gets a fresh CommandToken and targets exactly one object, the unit's
            // device.
            var commandContainer = new Telvanor.StreletzIntegral.Api.Types.ExCommandContainer
            {
                CommandGuid = commandGuid,
                CommandToken = Guid.NewGuid(),
                ObjectsFor = [deviceId],
                CommandArgsTemplate = args
            };

            await api.ExecuteCommandAsync(token, [commandContainer]);

            _logger.LogInformation(DriverConst.LogId,
                "Successfully executed action {ActionId} on unit {UnitUid} (type: {UnitType})",
                action.Id, unit.Uid, unit.InternalType);

            return CreateSuccessMessage(unit, action);
        }
        catch (OperationCanceledException)
        {
            // Cancellation is logged and rethrown so the caller sees it; every other exception
            // becomes a failure event carrying its message.
            _logger.LogInformation(DriverConst.LogId,
                "Action {ActionId} on unit {UnitUid} was cancelled", action.Id, unit.Uid);
            throw;
        }
        catch (Exception ex)
        {
            _logger.LogError(DriverConst.LogId, ex,
                "Failed to perform action {ActionId} on unit {UnitUid}", action.Id, unit.Uid);
            return CreateErrorMessage(unit, $"Failed to execute command: {ex.Message}");
        }
    }

    /// <summary>
    /// Both branches look up the guid the same way and differ only in the arguments, which are
    /// empty for every non-messaging action.
    /// </summary>
    private (Guid commandGuid, object[] args) GetCommandForAction(IUnit unit, IAction action)
    {
        // Special case for SMS
        if (action.Id == DriverAction.SEND_SMS || action.Id == DriverAction.SEND_MESSAGE)
        {
            var smsCommandGuid = DeviceCommandMap.GetCommandGuid(unit.InternalType, action.Id);
            var smsArgs = GetSmsParameters(action);
            return (smsCommandGuid, smsArgs);
        }

        // Standard command mapping
        var commandGuid = DeviceCommandMap.GetCommandGuid(unit.InternalType, action.Id);
        return (commandGuid, []);
    }

    /// <summary>
    /// Builds positional arguments in the order message, priority, duration. The text is the first
    /// non-null of the message, text and body settings, else "Test message". Priority and duration
    /// are read with 1 and 30 passed as fallbacks, so settings holding only text "Hi" give ["Hi",
    /// 1, 30].
    /// </summary>
    private object[] GetSmsParameters(IAction action)
    {
        var message = action.Settings.Get<string>("message") ??
                     action.Settings.Get<string>("text") ??
                     action.Settings.Get<string>("body") ??
                     "Test message";

        var priority = action.Settings.Get<int>("priority", 1);
        var duration = action.Settings.Get<int>("duration", 30);

        return new object[] { message, priority, duration };
    }

    /// <summary>
    /// Lists the same eight ids that UserManagementActionExecutor.CanExecute accepts, so the two
    /// executors never both claim one of them.
    /// </summary>
    private static bool IsUserManagementAction(string actionId)
    {
        return actionId switch
        {
            DriverAction.CREATE_USER => true,
            DriverAction.DELETE_USER => true,
            DriverAction.UPDATE_USER => true,
            DriverAction.SAVE_SYSTEM => true,
            DriverAction.MOVE_USER => true,
            DriverAction.CREATE_USER_GROUP => true,
            DriverAction.DELETE_USER_GROUP => true,
            DriverAction.UPDATE_USER_GROUP => true,
            _ => false
        };
    }

    /// <summary>
    /// The display name is looked up under "act_" plus the lowercased action id, so an id "Reset"
    /// uses key "act_reset", and the raw id is used when the localized value is null. The event
    /// title comes from the lowercased event constant.
    /// </summary>
    private IMessage CreateSuccessMessage(IUnit unit, IAction action)
    {
        var actionId = $"act_{action.Id.ToLower()}";
        var actionName = _localizer[actionId];
        return EventExtension.CreateEvent(unit,
            StreletzEvents.ACTION_COMPLETED,
            _localizer[StreletzEvents.ACTION_COMPLETED.ToLower()],
            actionName.Value ?? action.Id);
    }

    private IMessage CreateErrorMessage(IUnit unit, string errorDescription)
    {
        return EventExtension.CreateEvent(unit,
            StreletzEvents.ACTION_FAILED,
            _localizer[StreletzEvents.ACTION_FAILED.ToLower()],
            errorDescription);
    }
}
