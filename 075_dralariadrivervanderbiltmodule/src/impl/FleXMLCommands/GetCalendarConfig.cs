/*
 * Serializes a request for one calendar's configuration as CMD_GET_CALENDAR_CONFIG with the id in
 * CAL_ID; GetCalendarConfig(2) gives CAL_ID="2".
 */
using System.Xml.Linq;

namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands{
    internal class GetCalendarConfig : BaseCommand 
    {
        internal GetCalendarConfig(int calId){
            CalId = calId;
        }
        protected override string CommandName => "CMD_GET_CALENDAR_CONFIG";
        internal int CalId{get;private set;}

        internal override XElement ToXElement()
        {
            var xEl = new XElement(CommandName);
            xEl.Add(new XAttribute("CAL_ID", CalId));
            return xEl;
        }
    }
}
