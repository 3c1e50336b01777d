namespace dralaria.driver.satel_ethma.module.impl.Constants;

/// <summary>
/// Represents a static class that contains constants used for Ethma read configuration controls.
/// </summary>
internal static class EthmaReadConfigControlParams
{
    /// <summary>
    /// Control id suffixes holding how many of each entity kind to create.
    /// </summary>
    internal const string INPUT_NUMBER = "_input_number";
    internal const string OUTPUT_NUMBER = "_output_number";
    internal const string ONEWIRE_NUMBER = "_onewire_number";
    internal const string INPUTAC_NUMBER = "_input_ac_number";
}
