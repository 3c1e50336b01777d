/*
 * Fixed identity strings for the driver, a logging event id, and a lookup from each Multistate
 * kind to its ordered state names.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.peridect_plus.module.consts;

internal static class Driver {
    internal const string BRAND = "Avgit";
    internal const string MODEL = "Punktir-C";
    /// <summary>
    /// A new EventId is built on each access, pairing id 128 with the brand string as its name.
    /// </summary>
    internal static EventId LogId => new(128, BRAND);
    internal const string ASM = "dralaria.driver.peridect_plus";
    internal const string VERSION = "1.0.0";
    internal const string INTERNAL_TYPE = "DRALARIA_PERIDECT_PLUS";

    /// <summary>
    /// Exposed as IReadOnlyDictionary, so callers see lookups only. Each array lists the names for
    /// one Multistate key in a fixed order, for example CONNECTED, DISCONNECTED, UNKNOWN.
    /// </summary>
    internal static IReadOnlyDictionary<Multistate, string[]> StateBinds = new Dictionary<Multistate, string[]> {
        {Multistate.Connection,["CONNECTED","DISCONNECTED","UNKNOWN"]},
        {Multistate.Mode,[
            "UNDEFINED_MODE","WORKING_MASTER_MODE","WORKING_SLAVE_MODE",
            "WORKING_COMBI_MASTER_MODE","WORKING_COMBI_SLAVE_MODE","WORKING_COMBI_SLAVE_MODE",
            "SERVICE_CONFIG_MODE","SERVICE_RAW_FILE_MODE","SERVICE_RAW_PORT_LM1_MODE","SERVICE_RAW_PORT_LM2_MODE",
            "SERVICE_LOG_INPUT_MODE","SERVICE_TEST_LOGICAL_MODE","INVALID_LICENSE_MODE"
        ]}
    };
}
