/*
 * Parses the reply to a calendar deletion into the overall RESULT and a per-calendar list of ID
 * and result pairs, taken from the CALENDAR children of REPLY_DELETE_CALENDAR.
 */
using System.Xml.Linq;
namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands{
    public class DeleteCalendarReply: BaseReply {
        public class Calendar{
            public int Id{get;set;}
            public int Result{get;set;}
        }
        public DeleteCalendarReply() : base(){}
        public List<Calendar> Calendars{get;private set;}
        protected override string startTag => "REPLY_DELETE_CALENDAR";
        protected override void fillInternal(XElement xml)
        {
            // Must run first: it throws on a missing start tag, which keeps calendarsEl non-null,
            // and it sets Result before the children are read.
            base.fillInternal(xml);
            XElement calendarsEl = xml.Element(startTag);
            try{
                Calendars = new List<Calendar>();
                var lstEl = calendarsEl.Elements("CALENDAR");
                foreach(var el in lstEl){
                    var calendar = new Calendar();
                    calendar.Id = int.Parse(el.Attribute("ID").Value);
                    calendar.Result = int.Parse(el.Attribute("RESULT").Value);
                    Calendars.Add(calendar);
                }
            }
            catch(Exception ex){
                throw new InvalidReplyException(string.Empty,xml,ex);
            }
        }
    }
}
