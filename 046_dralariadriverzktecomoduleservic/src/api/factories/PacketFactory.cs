/*
 * Builds fixed sets of device commands for one serial: wiping stored user data, resetting reader
 * and Wiegand configuration, and single Wiegand-format and door-configuration commands. Each
 * command takes a new id from IServerService.GetCommandId as it is created. Collection expression
 * elements are evaluated in order, so ids rise in the listed order.
 */
using dralaria.driver.zkteco.module.services.api.extensions;
using dralaria.driver.zkteco.module.services.api.models;
using dralaria.driver.zkteco.module.services.server;
using dralaria.driver.zkteco.module.services.server.models.requests;

namespace dralaria.driver.zkteco.module.services.api.factories;

internal static class PacketFactory
{
    /// <summary>
    /// Six bulk-removal commands: extended users, time zones, authorizations, cards, templates and,
    /// last, users.
    /// </summary>
    internal static IPushIndexedMessage[] GetCleanFactories(this IServerService serverService, string serial)
    {
        return [
            new RemoveExUsersModel(serverService.GetCommandId(serial)),
            new RemoveTimezonesModel(serverService.GetCommandId(serial)),
            new RemoveUserAuthorizeModel(serverService.GetCommandId(serial)),
            new RemoveMulCardsModel(serverService.GetCommandId(serial)),
            new RemoveTemplatesModel(serverService.GetCommandId(serial)),
            new RemoveUsersModel(serverService.GetCommandId(serial))
        ];
    }

    /// <summary>
    /// Resets locks and clears custom, default and reader Wiegand settings before new formats are
    /// added.
    /// </summary>
    internal static IPushIndexedMessage[] GetBaseReaderConfiguration(this IServerService serverService, string serial)
    {
        return [
            new RemoteAuthorizeModel(serverService.GetCommandId(serial), 0), // reset locks
            new RemoveWiegandFormatsModel(serverService.GetCommandId(serial)),
            new RemoveDefaultWiegandFormatsModel(serverService.GetCommandId(serial)),
            new RemoveWiegandReaderModelModel(serverService.GetCommandId(serial))
        ];
    }

    /// <summary>
    /// One custom format command. The index becomes WiegandId; CreateDefWFormat below is the same
    /// but fills DefaultWiegandId.
    /// </summary>
    internal static WiegandFormatModel CreateWFormat(this IServerService serverService, string serial, int bits, int index, string format)
    {
        return new WiegandFormatModel
        {
            Id = serverService.GetCommandId(serial),
            BitsCount = bits,
            WiegandId = index,
            Format = format
        };
    }

    internal static DefaultWiegandFormatModel CreateDefWFormat(this IServerService serverService, string serial, int bits, int index, string format)
    {
        return new DefaultWiegandFormatModel
        {
            Id = serverService.GetCommandId(serial),
            BitsCount = bits,
            DefaultWiegandId = index,
            Format = format
        };
    }

    /// <summary>
    /// Copies every door setting from the API model unchanged and adds a new command id.
    /// </summary>
    internal static DoorConfigurationModel CreateDoorConfigurationModel(this IServerService serverService, string serial, ApiDoorConfig doorConfig)
    {
        return new DoorConfigurationModel
        {
            Id = serverService.GetCommandId(serial),
            DoorId = doorConfig.DoorId,
            VerifyType = doorConfig.VerifyType,
            InterTime = doorConfig.InterTime,
            Delay = doorConfig.Delay,
            ActiveTz = doorConfig.ActiveTz,
            SensorType = doorConfig.SensorType,
            PassageModeTz = doorConfig.PassageModeTz
        };
    }
}
