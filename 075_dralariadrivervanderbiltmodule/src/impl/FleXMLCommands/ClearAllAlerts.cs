/*
 * Parameterless CMD_CLEAR_ALL_ALERTS command; the inherited ToXElement sends it as an empty
 * element.
 */
namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands{
    internal class ClearAllAlerts : BaseCommand 
    {
        internal ClearAllAlerts(){}
        protected override string CommandName => "CMD_CLEAR_ALL_ALERTS";
    }
}
