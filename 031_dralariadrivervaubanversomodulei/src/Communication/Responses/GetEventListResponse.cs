/*
 * Shape the event list reply is deserialized into: a Table of EventEntry rows, left empty when the
 * JSON has no Table. Each row holds the event date, user names, reader name, event type text,
 * number and colour, plus a site index.
 */
using System;
using System.Collections.Generic;

namespace dralaria.driver.vauban_verso.module.impl.Communication.Responses
{
    internal class GetEventListResponse
    {
        public List<EventEntry> Table { get; set; } = new List<EventEntry>();
    }


    public class EventEntry
    {
        public DateTime EventDate { get; set; }
        public string UserName { get; set; }
        public string UserFirstName { get; set; }
        public double Identifier { get; set; }
        public string ReaderName { get; set; }
        public string EventType { get; set; }
        public int EventColor { get; set; }
        public int EventTypeNumber { get; set; }
        public string PlaqueLPR { get; set; }
        public int EventId { get; set; }
        public int SiteIndex { get; set; }
    }

}
