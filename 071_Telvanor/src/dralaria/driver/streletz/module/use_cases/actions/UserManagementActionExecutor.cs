/*
 * Carries out user, user group and system save actions on the Streletz gateway and reports each
 * outcome as an event message. CanExecute accepts exactly the eight ids that
 * DeviceCommandActionExecutor refuses. ExecuteAsync checks cancellation, the gateway and the unit
 * type, and creates one command token. It then dispatches on the action id to a handler that reads
 * what it needs from the unit and the action settings, calls one gateway method and maps the
 * result to ACTION_COMPLETED or ACTION_FAILED. The two message helpers log every outcome before
 * building the event, and only cancellation leaves as an exception.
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
/// Action executor for user management operations
/// </summary>
public sealed class UserManagementActionExecutor : IActionExecutor
{
    private readonly ILogger<UserManagementActionExecutor> _logger;
    private readonly IStringLocalizer _localizer;

    public UserManagementActionExecutor(ILogger<UserManagementActionExecutor> logger, IStringLocalizer<UserManagementActionExecutor> localizer)
    {
        _logger = logger;
        _localizer = localizer;
    }

    /// <summary>
    /// This is a match on string constants, so any other id, including one that differs only in
    /// letter case, is refused.
    /// </summary>
    public bool CanExecute(IUnit unit, IAction action)
    {
        return action.Id is
            DriverAction.CREATE_USER or
            DriverAction.DELETE_USER or
            DriverAction.UPDATE_USER or
            DriverAction.SAVE_SYSTEM or
            DriverAction.MOVE_USER or
            DriverAction.CREATE_USER_GROUP or
            DriverAction.DELETE_USER_GROUP or
            DriverAction.UPDATE_USER_GROUP;
    }

    public async Task<IMessage> ExecuteAsync(RootNode<IStreletzGateway> root, IUnit unit,
        IAction action, CancellationToken token)
    {
        // Checks run in this order: cancellation throws, then a missing gateway and a wrong unit
        // type each return a failure event before any gateway call.
        token.ThrowIfCancellationRequested();

        var api = root.DeviceLogic;
        if (api == null)
        {
            return CreateErrorMessage(unit, "API connection not available");
        }

        // Validate that the action is valid for user management units
        if (!IsValidUnitTypeForAction(unit, action.Id))
        {
            _logger.LogWarning(DriverConst.LogId, "Invalid unit type {UnitType} for action {ActionId}",
                unit.InternalType, action.Id);
            return CreateErrorMessage(unit, $"Action {action.Id} not supported for unit type {unit.InternalType}");
        }

        try
        {
            // One token is made per call and passed to whichever handler runs; each handler issues
            // a single gateway command with it.
            var commandToken = Guid.NewGuid();

            // SAVE_SYSTEM is the only handler that is not given the unit, so its event is raised
            // on the root node instead.
            return action.Id switch
            {
                DriverAction.CREATE_USER => await HandleCreateUserAsync(api!, root, unit, action, commandToken, token),
                DriverAction.UPDATE_USER => await HandleUpdateUserAsync(api!, unit, action, commandToken, token),
                DriverAction.DELETE_USER => await HandleDeleteUserAsync(api!, unit, action, commandToken, token),
                DriverAction.MOVE_USER => await HandleMoveUserAsync(api!, unit, action, commandToken, token),
                DriverAction.CREATE_USER_GROUP => await HandleCreateUserGroupAsync(api!, root, unit, action, commandToken, token),
                DriverAction.UPDATE_USER_GROUP => await HandleUpdateUserGroupAsync(api!, unit, action, commandToken, token),
                DriverAction.DELETE_USER_GROUP => await HandleDeleteUserGroupAsync(api!, unit, action, commandToken, token),
                DriverAction.SAVE_SYSTEM => await HandleSaveSystemAsync(api!, root, commandToken, token),
                _ => CreateErrorMessage(unit, $"Unsupported user management action: {action.Id}")
            };
        }
        catch (OperationCanceledException)
        {
            // Cancellation is rethrown so it reaches the caller. Any other exception becomes a
            // failure event, and CreateErrorMessage then logs that event again as a warning after
            // this error entry.
            _logger.LogInformation(DriverConst.LogId, "User management action {ActionId} was cancelled", action.Id);
            throw;
        }
        catch (Exception ex)
        {
            _logger.LogError(DriverConst.LogId, ex, "Failed to perform user management action {ActionId}", action.Id);
            return CreateErrorMessage(unit, $"User management action failed: {ex.Message}");
        }
    }

    /// <summary>
    /// User actions accept only the local user type, and group actions accept the local or the
    /// system group type. SAVE_SYSTEM is allowed on any unit. For example, UPDATE_USER on an
    /// "AX_STRELETZ_LOCAL_USER_GROUP" unit returns false, and ExecuteAsync fails before calling the
    /// gateway.
    /// </summary>
    private static bool IsValidUnitTypeForAction(IUnit unit, string actionId)
    {
        return actionId switch
        {
            // User management actions - only valid for user units
            DriverAction.CREATE_USER or DriverAction.UPDATE_USER or DriverAction.DELETE_USER or DriverAction.MOVE_USER =>
                unit.InternalType == "AX_STRELETZ_LOCAL_USER",

            // User group management actions - only valid for user group units
            DriverAction.CREATE_USER_GROUP or DriverAction.UPDATE_USER_GROUP or DriverAction.DELETE_USER_GROUP =>
                unit.InternalType is "AX_STRELETZ_LOCAL_USER_GROUP" or "AX_STRELETZ_SYSTEM_USER_GROUP",

            // System action - valid for root/system unit
            DriverAction.SAVE_SYSTEM => true,

            _ => false
        };
    }

    /// <summary>
    /// The parent group comes from the userGroupGuid setting, not from the unit, and the record is
    /// built entirely from action settings. Success means Result equals Success; any other value
    /// reports the gateway's ErrorMessage.
    /// </summary>
    private async Task<IMessage> HandleCreateUserAsync(
        IStreletzGateway api,
        RootNode<IStreletzGateway> root,
        IUnit unit,
        IAction action,
        Guid commandToken,
        CancellationToken token)
    {
        var userGroupGuid = action.Settings.Get<Guid>("userGroupGuid");
        var userInfo = CreateUserInfoFromSettings(action.Settings);
        var res = await api.AddUserAsync(commandToken, userGroupGuid, userInfo, token);
        return res.Result == Telvanor.StreletzIntegral.Api.Types.CommadResults.CommandResultEnum.Success
            ? CreateSuccessMessage(unit, $"User '{userInfo.Description}' created successfully")
            : CreateErrorMessage(unit, $"Failed to create user: {res.ErrorMessage}");
    }

    /// <summary>
    /// Reuses CreateUserInfoFromSettings, so an update sends a full record in which omitted
    /// settings appear as that builder's fallbacks, such as "New User" for the description.
    /// </summary>
    private async Task<IMessage> HandleUpdateUserAsync(
        IStreletzGateway api,
        IUnit unit,
        IAction action,
        Guid commandToken,
        CancellationToken token)
    {
        // Update, delete and move take the unit's object id as the gateway guid of the user; a
        // unit without one fails before any call.
        var userGuid = unit.GetDeviceId();
        if (userGuid == Guid.Empty)
        {
            return CreateErrorMessage(unit, $"Invalid user GUID: {unit.Uid}");
        }

        var userInfo = CreateUserInfoFromSettings(action.Settings);

        var res = await api.UpdateUserAsync(commandToken, userGuid, userInfo, token);
        return res.Result == Telvanor.StreletzIntegral.Api.Types.CommadResults.CommandResultEnum.Success
            ? CreateSuccessMessage(unit, $"User '{userInfo.Description}' updated successfully")
            : CreateErrorMessage(unit, $"Failed to update user: {res.ErrorMessage}");
    }

    /// <summary>
    /// Reads nothing from the action settings; the unit's device id alone names the user to remove.
    /// </summary>
    private async Task<IMessage> HandleDeleteUserAsync(IStreletzGateway api, IUnit unit, IAction action,
        Guid commandToken, CancellationToken token)
    {
        var userGuid = unit.GetDeviceId();
        if (userGuid == Guid.Empty)
        {
            return CreateErrorMessage(unit, $"Invalid user GUID: {unit.Uid}");
        }

        var res = await api.DeleteUserAsync(commandToken, userGuid, token);
        return res.Result == Telvanor.StreletzIntegral.Api.Types.CommadResults.CommandResultEnum.Success
            ? CreateSuccessMessage(unit, "User deleted successfully")
            : CreateErrorMessage(unit, $"Failed to delete user: {res.ErrorMessage}");
    }

    private async Task<IMessage> HandleMoveUserAsync(IStreletzGateway api, IUnit unit, IAction action,
        Guid commandToken, CancellationToken token)
    {
        var userGuid = unit.GetDeviceId();
        if (userGuid == Guid.Empty)
        {
            return CreateErrorMessage(unit, $"Invalid user GUID: {unit.Uid}");
        }

        // The target group is read from settings, while the user being moved comes from the unit.
        var newUserGroupGuid = action.Settings.Get<Guid>("newUserGroupGuid");

        var res = await api.MoveUserAsync(commandToken, userGuid, newUserGroupGuid, token);
        return res.Result == Telvanor.StreletzIntegral.Api.Types.CommadResults.CommandResultEnum.Success
            ? CreateSuccessMessage(unit, $"User moved successfully")
            : CreateErrorMessage(unit, $"Failed to move user: {res.ErrorMessage}");
    }

    /// <summary>
    /// As with user creation, the parent (here the segment) comes from settings, and the unit only
    /// receives the resulting event.
    /// </summary>
    private async Task<IMessage> HandleCreateUserGroupAsync(
        IStreletzGateway api,
        RootNode<IStreletzGateway> root,
        IUnit unit,
        IAction action,
        Guid commandToken,
        CancellationToken token)
    {
        var segmentGuid = action.Settings.Get<Guid>("segmentGuid");
        var userGroupInfo = CreateUserGroupInfoFromSettings(action.Settings);
        var res = await api.AddUserGroupAsync(commandToken, segmentGuid, userGroupInfo, token);
        return res.Result == Telvanor.StreletzIntegral.Api.Types.CommadResults.CommandResultEnum.Success
            ? CreateSuccessMessage(unit, $"User group '{userGroupInfo.Description}' created successfully")
            : CreateErrorMessage(unit, $"Failed to create user group: {res.ErrorMessage}");
    }

    /// <summary>
    /// Sends a full record built by CreateUserGroupInfoFromSettings, so omitted settings go out
    /// with that builder's fallbacks, such as "New Group" and empty lists.
    /// </summary>
    private async Task<IMessage> HandleUpdateUserGroupAsync(
        IStreletzGateway api,
        IUnit unit,
        IAction action,
        Guid commandToken,
        CancellationToken token)
    {
        // The unit's object id is taken as the group guid on the gateway side.
        var groupGuid = unit.GetDeviceId();
        if (groupGuid == Guid.Empty)
        {
            return CreateErrorMessage(unit, $"Invalid user group GUID: {unit.Uid}");
        }

        var userGroupInfo = CreateUserGroupInfoFromSettings(action.Settings);

        var res = await api.UpdateUserGroupAsync(commandToken, groupGuid, userGroupInfo, token);
        return res.Result == Telvanor.StreletzIntegral.Api.Types.CommadResults.CommandResultEnum.Success
            ? CreateSuccessMessage(unit, $"User group '{userGroupInfo.Description}' updated successfully")
            : CreateErrorMessage(unit, $"Failed to update user group: {res.ErrorMessage}");
    }

    /// <summary>
    /// Mirrors user deletion: only the unit's device id is used, and the action settings are not
    /// read.
    /// </summary>
    private async Task<IMessage> HandleDeleteUserGroupAsync(IStreletzGateway api, IUnit unit, IAction action,
        Guid commandToken, CancellationToken token)
    {
        var groupGuid = unit.GetDeviceId();
        if (groupGuid == Guid.Empty)
        {
            return CreateErrorMessage(unit, $"Invalid user group GUID: {unit.Uid}");
        }

        var res = await api.DeleteUserGroupAsync(commandToken, groupGuid, token);
        return res.Result == Telvanor.StreletzIntegral.Api.Types.CommadResults.CommandResultEnum.Success
            ? CreateSuccessMessage(unit, "User group deleted successfully")
            : CreateErrorMessage(unit, $"Failed to delete user group: {res.ErrorMessage}");
    }

    /// <summary>
    /// The gateway reports this command as a plain boolean rather than a result object, so there is
    /// no error text to pass on. Both events are raised on the root node.
    /// </summary>
    private async Task<IMessage> HandleSaveSystemAsync(IStreletzGateway api, RootNode<IStreletzGateway> root,
        Guid commandToken, CancellationToken token)
    {
        var res = await api.SaveSystemAsync(commandToken, token);
        return  res
            ? CreateSuccessMessage(root, "System saved successfully")
            : CreateErrorMessage(root, "Failed to save system");
    }

    /// <summary>
    /// Maps settings keys one to one onto the gateway user record. The description, login, web
    /// password, password bytes and guid lists fall back to a fixed text, an empty string or an
    /// empty collection when absent. The guid, number and password type take whatever Get returns
    /// for a missing key. ObjectGuid is read from settings and is separate from the unit device id
    /// that update, delete and move use to address the user.
    /// </summary>
    private static Telvanor.StreletzIntegral.Api.Types.UserInfo CreateUserInfoFromSettings(ISettings settings)
    {
        return new Telvanor.StreletzIntegral.Api.Types.UserInfo
        {
            ObjectGuid = settings.Get<Guid>("objectGuid"),
            Description = settings.Get<string>("description") ?? "New User",
            Number = settings.Get<int>("number"),
            Login = settings.Get<string>("login") ?? "",
            PasswordType = settings.Get<byte>("passwordType"),
            Password = settings.Get<byte[]>("password") ?? [],
            WebPassword = settings.Get<string>("webPassword") ?? "",
            AccessAreasList = settings.Get<List<Guid>>("accessAreasList") ?? [],
            AllowDevices = settings.Get<List<Guid>>("allowDevices") ?? []
        };
    }

    /// <summary>
    /// Applies the same mapping to a user group: the description falls back to "New Group" and the
    /// partition and relay group lists to empty. Every permission flag, the number and both card
    /// action enums come straight from Get with no fallback here.
    /// </summary>
    private static Telvanor.StreletzIntegral.Api.Types.UserGroupInfo CreateUserGroupInfoFromSettings(ISettings settings)
    {
        return new Telvanor.StreletzIntegral.Api.Types.UserGroupInfo
        {
            ObjectGuid = settings.Get<Guid>("objectGuid"),
            Description = settings.Get<string>("description") ?? "New Group",
            Number = settings.Get<int>("number"),
            AllowPartitions = settings.Get<List<Guid>>("allowPartitions") ?? [],
            PartitionsAllowGuardOn = settings.Get<bool>("partitionsAllowGuardOn"),
            PartitionsAllowGuardOff = settings.Get<bool>("partitionsAllowGuardOff"),
            PartitionsAllowResetAlarm = settings.Get<bool>("partitionsAllowResetAlarm"),
            PartitionsAllowRearming = settings.Get<bool>("partitionsAllowRearming"),
            PartitionsAllowForcedGuardOff = settings.Get<bool>("partitionsAllowForcedGuardOff"),
            AllowRelayGroups = settings.Get<List<Guid>>("allowRelayGroups") ?? [],
            RelayGroupsAllowEnable = settings.Get<bool>("relayGroupsAllowEnable"),
            RelayGroupsAllowActivate = settings.Get<bool>("relayGroupsAllowActivate"),
            ConfigEnable = settings.Get<bool>("configEnable"),
            ConfigIdentific = settings.Get<bool>("configIdentific"),
            ServiceEnable = settings.Get<bool>("serviceEnable"),
            DoubleAction = settings.Get<Telvanor.StreletzIntegral.Api.Types.CardActionsEnum>("doubleAction"),
            SimpleAction = settings.Get<Telvanor.StreletzIntegral.Api.Types.CardActionsEnum>("simpleAction")
        };
    }

    /// <summary>
    /// Logs at information level, then raises ACTION_COMPLETED with the handler's text; the event
    /// title is localized under the lowercased event constant.
    /// </summary>
    private IMessage CreateSuccessMessage(IUnit unit, string description)
    {
        _logger.LogInformation(DriverConst.LogId, "User management action succeeded: {Description}", description);

        return EventExtension.CreateEvent(unit,
            StreletzEvents.ACTION_COMPLETED,
            _localizer[StreletzEvents.ACTION_COMPLETED.ToLower()],
            description);
    }

    /// <summary>
    /// Logs at warning level and raises ACTION_FAILED; every failure event in this class, including
    /// those for caught exceptions, is built here.
    /// </summary>
    private IMessage CreateErrorMessage(IUnit unit, string description)
    {
        _logger.LogWarning(DriverConst.LogId, "User management action failed: {Description}", description);

        return EventExtension.CreateEvent(unit,
            StreletzEvents.ACTION_FAILED,
            _localizer[StreletzEvents.ACTION_FAILED.ToLower()],
            description);
    }
}
