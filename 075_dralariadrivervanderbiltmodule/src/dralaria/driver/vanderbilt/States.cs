/*
 * Defines the state names for panels, areas and zones, plus three ordered lists of them, one for
 * each kind of unit. Each list starts with UNKNOWN at index 0. The same string can appear in more
 * than one list, so a name alone does not say which kind of unit it belongs to.
 */
namespace dralaria.driver.vanderbilt;

internal static class States
{
    /// <summary>
    /// Panel names; PANEL below lists them in declaration order.
    /// </summary>
    internal const string UNKNOWN = "UNKNOWN";
    internal const string LINK_SET = "LINK_SET";
    internal const string LINK_LOST = "LINK_LOST";
    internal const string ENGINEER = "ENGINEER";
    internal const string ALERTS_ACTIVE = "ALERTS_ACTIVE";
    internal const string ALERTS_ISOLATED = "ALERTS_ISOLATED";
    internal const string ALERTS_INHIBITED = "ALERTS_INHIBITED";
    internal const string ALERTS_ALARM = "ALERTS_ALARM";

    /// <summary>
    /// Area names; AREA puts UNKNOWN and LINK_LOST from the group above ahead of these.
    /// </summary>
    internal const string UNSET = "UNSET";
    internal const string PARTSET_A_MODE = "PARTSET_A_MODE";
    internal const string PARTSET_B_MODE = "PARTSET_B_MODE";
    internal const string FULL_SET = "FULL_SET";
    internal const string ZONE_INHIBITED = "ZONE_INHIBITED";
    internal const string ZONE_ISOLATED = "ZONE_ISOLATED";
    internal const string ZONE_SOAK = "ZONE_SOAK";
    internal const string ZONE_TAMPER = "ZONE_TAMPER";
    internal const string ZONE_ALARM = "ZONE_ALARM";
    internal const string ZONE_FREQUENT = "ZONE_FREQUENT";
    internal const string ZONE_TROUBLE = "ZONE_TROUBLE";
    internal const string ZONE_MASKED = "ZONE_MASKED";
    internal const string ZONE_POST_ALARM = "ZONE_POST_ALARM";
    internal const string ZONE_LOCAL_ALARM = "ZONE_LOCAL_ALARM";
    internal const string NOT_READY_SET = "NOT_READY_SET";
    
    /// <summary>
    /// Zone names; ZONE also puts UNKNOWN and LINK_LOST ahead of them.
    /// </summary>
    internal const string NORMAL = "NORMAL";
    internal const string OK = "OK";
    internal const string INHIBIT = "INHIBIT";
    internal const string ISOLATE = "ISOLATE";
    internal const string SOAK = "SOAK";
    internal const string TAMPER = "TAMPER";
    internal const string ALARM = "ALARM";
    /// <summary>
    /// OK_2 has the same value as OK rather than a string of its own, so an equality check cannot
    /// tell the two apart.
    /// </summary>
    internal const string OK_2 = OK;
    internal const string TROUBLE = "TROUBLE";
    internal const string MASKED = "MASKED";
    internal const string POST_ALARM = "POST_ALARM";
    internal const string ARM = "ARM";
    internal const string ACTUATED = "ACTUATED";
    
    /// <summary>
    /// Eight entries at indices 0 to 7; unlike the other lists, LINK_SET is at index 1 and
    /// LINK_LOST is at 2.
    /// </summary>
    internal static readonly string[] PANEL = [
        UNKNOWN,
        LINK_SET,
        LINK_LOST,
        ENGINEER,
        ALERTS_ACTIVE,
        ALERTS_ISOLATED,
        ALERTS_INHIBITED,
        ALERTS_ALARM
    ];

    /// <summary>
    /// Seventeen entries at indices 0 to 16; reordering or inserting a name shifts the index of
    /// every name after it.
    /// </summary>
    internal static readonly string[] AREA = [
        UNKNOWN,
        LINK_LOST,
        UNSET,
        PARTSET_A_MODE,
        PARTSET_B_MODE,
        FULL_SET,
        ZONE_INHIBITED,
        ZONE_ISOLATED,
        ZONE_SOAK,
        ZONE_TAMPER,
        ZONE_ALARM,
        ZONE_FREQUENT,
        ZONE_TROUBLE,
        ZONE_MASKED,
        ZONE_POST_ALARM,
        ZONE_LOCAL_ALARM,
        NOT_READY_SET
    ];

    /// <summary>
    /// Fifteen entries; because OK_2 equals OK, "OK" sits at both index 3 and index 9, and
    /// Array.IndexOf returns 3 for it.
    /// </summary>
    internal static readonly string[] ZONE = [
        UNKNOWN,
        LINK_LOST,
        NORMAL,
        OK,
        INHIBIT,
        ISOLATE,
        SOAK,
        TAMPER,
        ALARM,
        OK_2,
        TROUBLE,
        MASKED,
        POST_ALARM,
        ARM,
        ACTUATED
    ];
}
