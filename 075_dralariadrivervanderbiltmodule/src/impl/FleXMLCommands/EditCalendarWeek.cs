/*
 * Serializes an edit of one week of a calendar as CMD_EDIT_CALENDAR_WEEK. It sends the calendar id
 * and week number as integers and one string per weekday, Sunday first. The day strings are passed
 * through untouched, so their format is whatever the caller builds.
 */
using System.Xml.Linq;

namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands{
    internal class EditCalendarWeek : BaseCommand 
    {
        private readonly int _id ;
        private readonly int _week;
        private readonly string _sun;
        private readonly string _mon;
        private readonly string _tue;
        private readonly string _wed;
        private readonly string _thu;
        private readonly string _fri;
        private readonly string _sat;
        internal EditCalendarWeek(int id, int week, string sun, string mon, string tue, string wed, string thu, string fri, string sat){
            _id = id;
            _week = week;
            _sun = sun;
            _mon = mon;
            _tue = tue;
            _wed = wed;
            _thu = thu;
            _fri = fri;
            _sat = sat;
        }
        protected override string CommandName => "CMD_EDIT_CALENDAR_WEEK";
        internal override XElement ToXElement()
        {
            var xEl = new XElement(CommandName);
            // The calendar id goes out under the attribute name CALENDAR, while the reply reports
            // it as CAL_ID.
            xEl.Add(new XAttribute("CALENDAR",_id));
            xEl.Add(new XAttribute("WEEK",_week));
            // XAttribute rejects a null value with ArgumentNullException, so each of the seven day
            // strings must be non-null.
            xEl.Add(new XAttribute("SUN",_sun));
            xEl.Add(new XAttribute("MON",_mon));
            xEl.Add(new XAttribute("TUE",_tue));
            xEl.Add(new XAttribute("WED",_wed));
            xEl.Add(new XAttribute("THU",_thu));
            xEl.Add(new XAttribute("FRI",_fri));
            xEl.Add(new XAttribute("SAT",_sat));
            return xEl;
        }
    }
}
