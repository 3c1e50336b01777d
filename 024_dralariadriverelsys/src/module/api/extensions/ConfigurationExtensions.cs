/*
 * Builds driver-side units and control commands from API models. CreateUnit and CreateElsys copy
 * identity and address from configuration objects, relying on each type's APIAddr and InternalType
 * overrides. CreateCommand wraps a reaction into a command body.
 */
namespace dralaria.driver.elsys.module.api.extensions;

using dralaria.driver.elsys.module.api.api_models;
using dralaria.driver.elsys.module.api.models;

internal static class ConfigurationExtensions
{
    internal static ElsysUnit CreateUnit(
        this SysObjBase sysObj,
        IEnumerable<ElsysUnit>? units = null,
        params Param[] param)
    {
        // Reading InternalType here can throw for sub-devices of an unknown type. A null units
        // argument gives an empty child list.
        return new ElsysUnit
        {
            Address = sysObj.APIAddr,
            Id = sysObj.APIID,
            Name = sysObj.Name,
            InternalType = sysObj.InternalType,
            Children = [.. units ?? []],
            Settings = [.. param],
        };
    }

    internal static ElsysKsk CreateElsys(
        this SysConfigResponse.MBNet sysObj,
        IEnumerable<ElsysUnit> units) =>
            new(
                Id: sysObj.APIID,
                Name: sysObj.APIName,
                Address: sysObj.APIAddr,
                Info: "",
                Children: [.. units],
                settings: [],
                Type: "AX_ELSYS2_KSK");

    internal static ControlCmdsBody CreateCommand(
        this ApiReact react,
        int cmndId)
    {
        var cmd = new ControlCmdsBody();
        cmd.ControlCmds.ControlCmd.Add(new CControlCmd()
        {
            ID = cmndId,
            DevID = react.SdkId,
            Action = react.Command,
            DevType = react.Type,
        });
        return cmd;
    }
}
