/*
 * Object type names for the server, badge and device tree. Every value starts with AX_ELSYS2.
 */
namespace dralaria.driver.elsys.module.consts;

internal static class Objects
{
    /// <summary>
    /// SRV and ROOT hold the same text, so a comparison against either one matches the same
    /// objects.
    /// </summary>
    internal const string SRV = "AX_ELSYS2";
    internal const string BADGE = "AX_ELSYS2_BADGE";
    internal const string ROOT = "AX_ELSYS2";
    internal const string KSK = "AX_ELSYS2_KSK";
    internal const string LOCAL_PART = "AX_ELSYS2_LOCAL_PART";
    internal const string GLOBAL_PART = "AX_ELSYS2_GLOBAL_PART";
    internal const string GROUP_PART = "AX_ELSYS2_GROUP_PART";
    internal const string CTRL_GROUP = "AX_ELSYS2_CTRL_GROUP";
    internal const string DEV = "AX_ELSYS2_DEV";
    /// <summary>
    /// The device kinds pair up by suffix: DEV_DOOR, DEV_GATE and DEV_TURN each have a matching
    /// _RDR entry for the reader attached to them.
    /// </summary>
    internal const string DEV_IN = "AX_ELSYS2_DEV_IN";
    internal const string DEV_OUT = "AX_ELSYS2_DEV_OUT";
    internal const string DEV_OUT_GROUP = "AX_ELSYS2_DEV_OUT_GROUP";
    internal const string DEV_PART = "AX_ELSYS2_DEV_PART";
    internal const string DEV_RDR = "AX_ELSYS2_DEV_RDR";
    internal const string DEV_DOOR = "AX_ELSYS2_DEV_DOOR";
    internal const string DEV_DOOR_RDR = "AX_ELSYS2_DEV_DOOR_RDR";
    internal const string DEV_GATE = "AX_ELSYS2_DEV_GATE";
    internal const string DEV_GATE_RDR = "AX_ELSYS2_DEV_GATE_RDR";
    internal const string DEV_TURN = "AX_ELSYS2_DEV_TURN";
    internal const string DEV_TURN_RDR = "AX_ELSYS2_DEV_TURN_RDR";
}
