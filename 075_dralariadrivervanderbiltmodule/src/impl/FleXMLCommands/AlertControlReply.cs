/*
 * Parses the reply to an alert-control request: the overall RESULT from REPLY_ALERT_CONTROL and
 * one AlertControl entry per ALERT_CONTROL child, each with its own ids and result. Instead of
 * calling the base implementation, fillInternal repeats the start-tag and RESULT checks itself. It
 * then reads the children inside a try block, so any missing or non-numeric child attribute
 * surfaces as InvalidReplyException.
 */
using System.Xml.Linq;
using dralaria.driver.vanderbilt.module.impl.FleXMLCommands;

namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands{
    public class AlertControlReply : BaseReply {
        public class AlertControl{
            public int AlertId{get;set;}
            public int AlertGroupType{get;set;}
            public int AlertGroupId{get;set;}
            public int Result{get;set;}
        }
        public AlertControlReply() : base(){}
        public List<AlertControl> AlertControls{get;private set;}

        protected override string startTag => "REPLY_ALERT_CONTROL";

        protected override void fillInternal(XElement xml)
        {
            XElement el = xml.Element(startTag);
            // Unlike the base, a missing start tag is reported with just the tag name as the
            // message.
            if(el==null)
                throw new InvalidReplyException(startTag,xml);
            if(!int.TryParse(el.Attribute("RESULT").Value,out _result))
                throw new InvalidReplyException("RESULT",xml);
            try{
                AlertControls = new List<AlertControl>();
                var lstEl = el.Elements("ALERT_CONTROL");
                foreach(var e in lstEl){
                    var ac = new AlertControl();
                    ac.AlertId = int.Parse(e.Attribute("ALERT_ID").Value);
                    ac.AlertGroupId = int.Parse(e.Attribute("ALERT_GROUP_ID").Value);
                    ac.AlertGroupType = int.Parse(e.Attribute("ALERT_GROUP_TYPE").Value);
                    // Every attribute read here is required: e.Attribute returns null when the
                    // attribute is absent, and reading .Value on it throws, which the catch wraps.
                    ac.Result = int.Parse(e.Attribute("RESULT").Value);
                    AlertControls.Add(ac);
                }
            }
            catch(Exception ex){
                throw new InvalidReplyException(string.Empty,xml,ex);
            }
        }
    }
}
