/*
 * Parameterless CMD_GET_PANEL_SUMMARY command, sent as an empty element by the inherited
 * ToXElement.
 */
namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands{
    internal class GetPanelSummary : BaseCommand 
    {
        internal GetPanelSummary(){}
        protected override string CommandName => "CMD_GET_PANEL_SUMMARY";
    }
}
