/*
 * Holds the four integers of an alert-control request and serializes them as attributes of a
 * CMD_ALERT_CONTROL element. Values are written exactly as given, with no range check.
 */
using System.Xml.Linq;

namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands{
    internal class AlertControl : BaseCommand 
    {
        private readonly int _alertId;
        private readonly int _alertGroupType;
        private readonly int _alertGroupId;
        private readonly int _action;
        internal AlertControl(int alertId, int alertGroupType, int alertGroupId, int action)
        {
            _alertId = alertId;
            _alertGroupType = alertGroupType;
            _alertGroupId=alertGroupId;
            _action = action;
        }
        protected override string CommandName => "CMD_ALERT_CONTROL";

        /// <summary>
        /// Example: AlertControl(7, 2, 3, 1) yields &lt;CMD_ALERT_CONTROL ALERT_ID="7"
        /// ALERT_GROUP_TYPE="2" ALERT_GROUP_ID="3" ACTION="1" /&gt;.
        /// </summary>
        internal override XElement ToXElement(){
            var xEl = new XElement(CommandName);
            xEl.Add(new XAttribute("ALERT_ID",_alertId));
            xEl.Add(new XAttribute("ALERT_GROUP_TYPE",_alertGroupType));
            xEl.Add(new XAttribute("ALERT_GROUP_ID",_alertGroupId));
            xEl.Add(new XAttribute("ACTION",_action));
            return xEl;
        }
    }
}
