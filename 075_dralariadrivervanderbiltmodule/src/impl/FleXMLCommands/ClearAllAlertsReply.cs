/*
 * Reply to clearing all alerts; it carries only the RESULT that the base parser reads from
 * REPLY_CLEAR_ALL_ALERTS.
 */
using dralaria.driver.vanderbilt.module.impl.FleXMLCommands;

namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands{
    public class ClearAllAlertsReply: BaseReply {
        public ClearAllAlertsReply() : base(){}
        protected override string startTag => "REPLY_CLEAR_ALL_ALERTS";
    }
}
