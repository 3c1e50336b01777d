/*
 * Reads a REPLY_ADD_CALENDAR reply. After the base reply handling, each CALENDAR child becomes an
 * Id and Result pair in Calendars, kept in document order.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands
{
    public class AddCalendarReply : BaseReply
    {
        public AddCalendarReply() { }

        public List<Calendar> Calendars { get; private set; }

        protected override string startTag
        {
            get { return "REPLY_ADD_CALENDAR"; }
        }

        protected override void fillInternal(XElement xml)
        {
            base.fillInternal(xml);
            var replyAddCalendar = xml.Element(startTag);

            // A missing reply element, a missing ID or RESULT attribute, or a value that is not an
            // integer all throw here. Each is rethrown as InvalidReplyException carrying the whole
            // reply XML.
            try
            {
                // Replaced on every fill, so a reply with no CALENDAR children leaves an empty
                // list.
                Calendars = [];
                foreach (var calendar in replyAddCalendar.Elements("CALENDAR"))
                {
                    var item = new Calendar();
                    item.Id = int.Parse(calendar.Attribute("ID").Value);
                    item.Result = int.Parse(calendar.Attribute("RESULT").Value);
                    Calendars.Add(item);
                }
            }
            catch (Exception ex)
            {
                throw new InvalidReplyException(string.Empty, xml, ex);
            }
        }

        public class Calendar
        {
            public int Id { get; set; }
            public int Result { get; set; }
        }
    }
}
