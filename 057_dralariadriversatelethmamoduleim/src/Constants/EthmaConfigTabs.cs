/*
 * Lists the name strings of the configuration tabs: connection settings, child counts and device
 * events. It also has, for each IO kind, either a settings tab or an emulated events tab.
 */
namespace dralaria.driver.satel_ethma.module.impl.Constants;

/// <summary>  
/// Represents a collection of constant names for various tabs in the Ethma configuration UI.  
/// </summary>  
internal static class EthmaConfigTabs
{
    internal const string CONNECTION_SETTINGS_TAB = "tab_connection_settings";
    internal const string ETHMA_CHILD_NUMBER_TAB = "tab_ethma_child_number_config";
    internal const string ETHMA_EVENTS_TAB = "tab_ethma_events";
    internal const string INPUT_AC_EVENTS_TAB = "tab_input_ac_emulate_events";
    internal const string OUTPUT_EVENTS_TAB = "tab_output_emulate_events";
    internal const string ONE_WIRE_EVENTS_TAB = "tab_one_wire_emulate_events";
    internal const string INPUT_DIGITAL_EVENTS_TAB = "tab_input_emulate_events_digital";
    /// <summary>
    /// Analog inputs alone have both a settings tab and an emulated events tab; digital, AC, output
    /// and 1-Wire points get an events tab only.
    /// </summary>
    internal const string INPUT_ANALOG_SETTINGS_TAB = "tab_input_analog_settings";
    internal const string INPUT_ANALOG_EVENTS_TAB = "tab_input_analog_emulate_events";
}
