/*
 * Extension helpers that read device units: they map internal type strings to device kinds and
 * pick out access-control devices and readers from a unit tree. They also read connection and id
 * values from unit settings, falling back to defaults when a setting is missing. The two API
 * accessors offer a result-based check and a throwing one over the root's DeviceLogic.
 */
using dralaria.driver.elsys.module.api;
using dralaria.driver.elsys.module.api.api_models;
using dralaria.driver.elsys.module.api.models;
using dralaria.boilerplate.data.model;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.server.exceptions;

namespace dralaria.driver.elsys.module.extensions;

internal static class UnitExtensions
{
    /// <summary>
    /// Both the output and the output-group strings map to DevTypes.Out, and any string not listed
    /// throws NotSupportedException.
    /// </summary>
    internal static DevTypes GetDevType(this string InternalType) => InternalType switch
    {
        "AX_ELSYS2_CTRL_GROUP"      => DevTypes.CommLine,
        "AX_ELSYS2_DEV_IN"          => DevTypes.Zone,
        "AX_ELSYS2_DEV_OUT"         => DevTypes.Out,
        "AX_ELSYS2_DEV_OUT_GROUP"   => DevTypes.Out,
        "AX_ELSYS2_DEV_DOOR"        => DevTypes.Door,
        "AX_ELSYS2_DEV_GATE"        => DevTypes.Gate,
        "AX_ELSYS2_DEV_TURN"        => DevTypes.TurnStile,
        "AX_ELSYS2_DEV"             => DevTypes.CU,
        "AX_ELSYS2_KSK"             => DevTypes.MBNet,
        "AX_ELSYS2_GLOBAL_PART"     => DevTypes.PartGroup,
        "AX_ELSYS2_DEV_PART"        => DevTypes.Part,
        "AX_ELSYS2_LOCAL_PART"      => DevTypes.MNLocalPart,
        "AX_ELSYS2_DEV_RDR"         => DevTypes.Reader,
        _                           => throw new NotSupportedException()
        
    };

    /// <summary>
    /// Returns a failed result instead of throwing when DeviceLogic is not set yet.
    /// </summary>
    internal static ApiResult<ElsysApi> TryGetApi(this RootNode<ElsysApi> root)
    {
        if(root.DeviceLogic == null)
            return ApiResult<ElsysApi>.Fail("Api is not initialized");
        return ApiResult<ElsysApi>.Success(root.DeviceLogic);
    }

    /// <summary>
    /// Throwing counterpart of TryGetApi.
    /// </summary>
    internal static ElsysApi GetApi(this RootNode<ElsysApi> root) 
    {
        if(root.DeviceLogic == null)
            throw new CoreException("Api is not initialized", CoreError.FAIL); 
        return root.DeviceLogic;
    }
    
    /// <summary>
    /// Only "AX_ELSYS2_DEV" units can qualify, and then only when the integer "sdk_mb_type"
    /// setting, cast to MBTypes, is one of the listed models.
    /// </summary>
    internal static bool IsAcsDevice(this IUnit unit)
    {
        if (unit.InternalType != "AX_ELSYS2_DEV")
            return false;
        
        var mbType = (MBTypes)unit.Settings.Get<int>("sdk_mb_type");
        return mbType switch
        {
            MBTypes.PRO or MBTypes.Standard or MBTypes.Light
                or MBTypes.PRO4 or MBTypes.Small or MBTypes.NG800
                or MBTypes.NG400 or MBTypes.NG200 or MBTypes.LKD2
                or MBTypes.LKD4 or MBTypes.LKD6 => true,
            _ => false
        };
    }
    
    internal static bool IsReader(this IUnit unit) => unit.Type == UnitType.Reader;

    internal static IEnumerable<IUnit> GetReaders(this IUnit device) => device.GetNodes(x => x.IsReader());
    
    internal static IEnumerable<IUnit> GetAcsDevices(this IUnit unit) => unit.GetNodes(x => x.IsAcsDevice());

    /// <summary>
    /// If any level is Everywhere, every access-control device is returned. Otherwise a device is
    /// kept when GetNode finds one of the levels' access point uids on it. With no levels there are
    /// no access points, so nothing is returned.
    /// </summary>
    internal static IEnumerable<IUnit> GetAcsDevicesByLevel(this IUnit unit, params Level[] levels)
    {
        if(levels.Any(x => x.IsEverywhere())) return unit.GetAcsDevices();
        
        var devices = unit.GetAcsDevices();
        var accessPoints = levels.SelectMany(x => x.AccessPoints);
        return devices.Where(x => accessPoints.Any(ap => x.GetNode(ap.Uid) != null));
    }
    
    /// <summary>
    /// Duplicate ids collapse, so units with sdk ids 5, 5 and 7 give [5, 7].
    /// </summary>
    internal static List<int> GetSdkIds(this IEnumerable<IUnit> units) => units.Select(x => x.Settings.Get<int>("sdk_id"))
        .Distinct()
        .ToList();

    internal static string GetIp(this IUnit unit) => unit.Settings.Get<string>("address", "127.0.0.1");
    /// <summary>
    /// Defaults to port 80.
    /// </summary>
    internal static int GetPort(this IUnit unit) => unit.Settings.Get<int>("port", 80);
    internal static string GetServerPassword(this IUnit unit) => unit.Settings.Get<string>("password", "");
    
    internal static int GetSdkId(this IUnit unit) => unit.Settings.Get<int>("sdk_id", 0);
    
    internal static string GetEndpoint(this IUnit unit) => $"{unit.GetIp()}:{unit.GetPort()}";
}
