namespace dralaria.driver.voron.module.models.tree;

// Maps raw state codes to the state names each node reports.

internal partial class Root
{
    internal override IEnumerable<string> SetupStates(params int[] states) =>
        states.Select(x => x switch
        {
            CONNECTED_STATE => "CONNECTED",
            DISCONNECTED_STATE => "DISCONNECTED",
            _ => "UNKNOWN"
        });
}

internal partial class VoronRubezh
{
    internal override IEnumerable<string> SetupStates(params int[] states) =>
        states.Select(x => x switch
        {
            CONNECTED_STATE => "CONNECTED",
            DISCONNECTED_STATE => "DISCONNECTED",
            _ => "UNKNOWN"
        });
}

internal partial class Zone
{
    /// <summary>
    /// A zone's codes are the panel's state numbers, so -1 gives "STATE_-1" as DriverExtensions builds them.
    /// </summary>
    internal override IEnumerable<string> SetupStates(params int[] states) =>
        states.Select(x => $"STATE_{x}");
}
