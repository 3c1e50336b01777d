/*
 * Parses the reply to a calendar week edit into the overall RESULT and a list of CALENDAR_WEEK
 * entries, each with a calendar id, week number and result code. The base fillInternal runs first
 * to validate REPLY_EDIT_CALENDAR_WEEK and read RESULT.
 */
using System.Xml.Linq;
using dralaria.driver.vanderbilt.module.impl.FleXMLCommands;
namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands{
    public class EditCalendarWeekReply: BaseReply {
        public class CalendarWeek{
            public int CalId{get;set;}
            public int Week{get;set;}
            public int Result{get;set;}
        }
        public EditCalendarWeekReply() : base(){}
        public List<CalendarWeek> CalendarWeeks{get;private set;}

        protected override string startTag => "REPLY_EDIT_CALENDAR_WEEK";

        protected override void fillInternal(XElement xml)
        {
            base.fillInternal(xml);
            XElement calendarWeeksEl = xml.Element(startTag);
            try{
                CalendarWeeks = new List<CalendarWeek>();
                var lstEl = calendarWeeksEl.Elements("CALENDAR_WEEK");
                foreach(var el in lstEl){
                    var calendarWeek = new CalendarWeek();
                    // All three attributes are required. For example, CAL_ID="2" WEEK="1"
                    // RESULT="0" yields CalId 2, Week 1 and Result 0, while a missing one ends the
                    // parse with InvalidReplyException.
                    calendarWeek.CalId = int.Parse(el.Attribute("CAL_ID").Value);
                    calendarWeek.Week = int.Parse(el.Attribute("WEEK").Value);
                    calendarWeek.Result = int.Parse(el.Attribute("RESULT").Value);
                    CalendarWeeks.Add(calendarWeek);
                }
            }
            catch(Exception ex){
                throw new InvalidReplyException(string.Empty,xml,ex);
            }
        }
    }
}
