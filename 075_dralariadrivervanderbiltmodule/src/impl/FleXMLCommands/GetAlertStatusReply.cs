/*
 * Parses the alert status reply into one AlertStatus record per ALERT_STATUS child of
 * REPLY_GET_ALERT_STATUS, after checking the start tag and RESULT itself instead of calling the
 * base. The identity fields and the description are required. The many flag and state fields go
 * through getInt32Attribute, which treats an absent attribute as 0. The alert time goes through
 * getTimeStampAttribute, which yields null when the attribute is absent or unreadable. Any
 * exception in the loop becomes one InvalidReplyException naming ALERT_STATUS.
 */
using System.Xml.Linq;
using dralaria.driver.vanderbilt.module.impl.FleXMLCommands;

namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands{
    public class GetAlertStatusReply : BaseReply {
        
        /// <summary>
        /// Flat record of one alert; the upper-case members mirror the attribute names one to one
        /// and keep the raw integers without interpretation.
        /// </summary>
        public class AlertStatus{
            public int AlertGroupType{get;set;}
            public int AlertGroupId{get;set;}
            public int AlertId{get;set;}
            public string AlertDesc{get;set;}
            public int ALARM_FLAG{get;set;}
            public int ALERT_FLAG{get;set;}
            public int FAULT_FLAG{get;set;}
            public int ACTUATION_FLAG { get; set; }
            public int BYPASS_FLAG { get; set; }
            public int INFO_FLAG{get;set;}
            public int CURRENT_STATE { get; set; }
            public int ALERT_STATE { get; set; }
            /// <summary>
            /// Null when the reply has no ALERT_TIME or when Timestamp14.TryParse does not accept
            /// its text.
            /// </summary>
            public DateTime? ALERT_TIME { get; set; }
            public int RESTORE_ALLOWED { get; set; }
            public int INHIBITED { get; set; }
            public int INHIBIT_ALLOWED { get; set; }
            public int DEINHIBIT_ALLOWED { get; set; }
            public int ISOLATED { get; set; }
            public int ISOLATE_ALLOWED { get; set; }
            public int DEISOLATE_ALLOWED { get; set; }
            public int SOAK_ALLOWED { get; set; }
            public int VZONE { get; set; }
            public int VZONE_STATE { get; set; }

        }
        public GetAlertStatusReply() : base(){}

        public List<AlertStatus> AlertStatuses{get;private set;}

        protected override string startTag => "REPLY_GET_ALERT_STATUS";

        protected override void fillInternal(XElement xml)
        {
            XElement el = xml.Element(startTag);
            if(el == null)
                throw new InvalidReplyException(startTag,xml);
            // Checked before the try, so a non-numeric RESULT is reported as RESULT rather than
            // wrapped as a parse failure.
            if(!int.TryParse(el.Attribute("RESULT").Value,out _result))
                throw new InvalidReplyException("RESULT",xml);
            
            try{
                AlertStatuses = new List<AlertStatus>();
                var lstEl = el.Elements("ALERT_STATUS");
                foreach(XElement e in lstEl){
                    var s = new AlertStatus();
                    // These four reads are mandatory: a missing ALERT_GROUP_TYPE, ALERT_GROUP_ID,
                    // ALERT_ID or ALERT_DESC throws and fails the whole reply, not just this
                    // entry.
                    s.AlertGroupType = int.Parse(e.Attribute("ALERT_GROUP_TYPE").Value);
                    s.AlertGroupId = int.Parse(e.Attribute("ALERT_GROUP_ID").Value);
                    s.AlertId = int.Parse(e.Attribute("ALERT_ID").Value);
                    s.AlertDesc = e.Attribute("ALERT_DESC").Value;
                    // An absent flag reads as 0, so a consumer cannot tell an omitted flag from an
                    // explicit 0; a present but non-numeric value still throws.
                    s.ALARM_FLAG = getInt32Attribute(e, "ALARM_FLAG");
                    s.ALERT_FLAG = getInt32Attribute(e, "ALERT_FLAG");
                    s.FAULT_FLAG = getInt32Attribute(e,"FAULT_FLAG");
                    s.ACTUATION_FLAG = getInt32Attribute(e,"ACTUATION_FLAG");
                    s.BYPASS_FLAG = getInt32Attribute(e, "BYPASS_FLAG");
                    s.INFO_FLAG = getInt32Attribute(e, "INFO_FLAG");
                    s.CURRENT_STATE = getInt32Attribute(e, "CURRENT_STATE");
                    s.ALERT_STATE = getInt32Attribute(e, "ALERT_STATE");
                    s.ALERT_TIME = getTimeStampAttribute(e, "ALERT_TIME");
                    s.RESTORE_ALLOWED = getInt32Attribute(e, "RESTORE_ALLOWED");
                    s.INHIBITED = getInt32Attribute(e, "INHIBITED");
                    s.INHIBIT_ALLOWED = getInt32Attribute(e, "INHIBIT_ALLOWED");
                    s.DEINHIBIT_ALLOWED = getInt32Attribute(e, "DEINHIBIT_ALLOWED");
                    s.ISOLATED = getInt32Attribute(e, "ISOLATED");
                    s.ISOLATE_ALLOWED = getInt32Attribute(e, "ISOLATE_ALLOWED");
                    s.DEISOLATE_ALLOWED = getInt32Attribute(e, "DEISOLATE_ALLOWED");
                    s.SOAK_ALLOWED = getInt32Attribute(e, "SOAK_ALLOWED");
                    s.VZONE = getInt32Attribute(e, "VZONE");
                    s.VZONE_STATE = getInt32Attribute(e, "VZONE_STATE");
                    AlertStatuses.Add(s);
                }
            }
            catch(Exception ex){
                throw new InvalidReplyException("Failed to parse ALERT_STATUS",xml,ex);
            }
        }
        /// <summary>
        /// Returns 0 for a missing attribute and int.Parse of the text otherwise. For example,
        /// VZONE="12" gives 12, no VZONE gives 0, and VZONE="x" throws FormatException.
        /// </summary>
        private int getInt32Attribute(XElement el, string attrName){
            XAttribute attr = el.Attribute(attrName);
            if(attr==null) return 0;
            return int.Parse(attr.Value);
        }
        /// <summary>
        /// Delegates parsing to Timestamp14.TryParse and turns its rejection into null, so a time
        /// text it rejects does not abort the reply.
        /// </summary>
        private DateTime? getTimeStampAttribute(XElement el, string attrName)
        {
            XAttribute attr = el.Attribute(attrName);
            if(attr==null) return null;
            if( Timestamp14.TryParse(attr.Value,out DateTime lastOp))
                return lastOp;
            return null;
        }
    }
}
