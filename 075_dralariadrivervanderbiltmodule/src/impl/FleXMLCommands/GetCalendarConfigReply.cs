/*
 * Parses the calendar configuration reply into a list holding only the ID of each calendar. It
 * validates REPLY_GET_CALENDAR_CONFIG and its RESULT inline rather than through the base.
 */
using System.Xml.Linq;
using dralaria.driver.vanderbilt.module.impl.FleXMLCommands;

namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands{
    public class GetCalendarConfigReply: BaseReply {
        public class CalendarConfig{
            public int Id{get;set;}
        }
        public GetCalendarConfigReply() : base(){}
        public List<CalendarConfig> Calendars{get;private set;}

        protected override string startTag => "REPLY_GET_CALENDAR_CONFIG";

        protected override void fillInternal(XElement xml)
        {
            XElement el = xml.Element(startTag);
            if(el == null)
                throw new InvalidReplyException(startTag,xml);
            if(!int.TryParse(el.Attribute("RESULT").Value,out _result))
                throw new InvalidReplyException("RESULT",xml);
            
            try{
                Calendars = new List<CalendarConfig>();
                // Calendars sit under a CALENDARS wrapper. If that wrapper is absent, Element
                // returns null and the Elements call throws, which the catch turns into
                // InvalidReplyException; an empty wrapper gives an empty list.
                var lstEl = el.Element("CALENDARS").Elements("CALENDAR");
                foreach(XElement e in lstEl){
                    var s = new CalendarConfig();
                    s.Id = int.Parse(e.Attribute("ID").Value);
                    Calendars.Add(s);
                }
            }
            catch(Exception ex){
                throw new InvalidReplyException(string.Empty,xml,ex);
            }
        }
    }
}
