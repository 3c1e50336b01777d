/*
 * Serializes an alert status query as CMD_GET_ALERT_STATUS. Five flags choose which categories to
 * check, and a language value is sent as its enum's integer. boolToInt writes each flag as 1 or 0
 * rather than true or false.
 */
using System.Xml.Linq;

namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands{
    internal class GetAlertStatus : BaseCommand 
    {
        private readonly bool _checkAlarms;
        private readonly bool _checkAlerts;
        private readonly bool _checkActuations;
        private readonly bool _checkFaults;
        private readonly bool _checkBypass;
        private readonly SPCLanguage _language;
        internal GetAlertStatus(bool checkAlarms, bool checkAlerts, bool checkActuations, bool checkFaults, bool checkBypass, SPCLanguage language)
        {
            _checkAlarms = checkAlarms;
            _checkAlerts = checkAlerts;
            _checkActuations = checkActuations;
            _checkFaults = checkFaults;
            _checkBypass = checkBypass;
            _language = language;
        }
        protected override string CommandName => "CMD_GET_ALERT_STATUS";

        /// <summary>
        /// Example: flags (true, false, false, true, false) produce CHECK_ALARMS="1"
        /// CHECK_ALERTS="0" CHECK_ACTUATIONS="0" CHECK_FAULTS="1" CHECK_BYPASS="0", followed by
        /// LANGUAGE.
        /// </summary>
        internal override XElement ToXElement(){
            var xEl = new XElement(CommandName);
            xEl.Add(new XAttribute("CHECK_ALARMS",boolToInt(_checkAlarms)));
            xEl.Add(new XAttribute("CHECK_ALERTS",boolToInt(_checkAlerts)));
            xEl.Add(new XAttribute("CHECK_ACTUATIONS",boolToInt(_checkActuations)));
            xEl.Add(new XAttribute("CHECK_FAULTS",boolToInt(_checkFaults)));
            xEl.Add(new XAttribute("CHECK_BYPASS",boolToInt(_checkBypass)));
            // The cast writes the enum's underlying number, so renumbering SPCLanguage members
            // changes what is sent.
            xEl.Add(new XAttribute("LANGUAGE",(int)_language));
            return xEl;
        }
        private int boolToInt(bool val) => val?1:0;
    }
}
