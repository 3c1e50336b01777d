/*
 * Turns the reply to an area mode change into the overall RESULT plus one entry per
 * AREA_CHANGE_MODE child, giving that area's id and its own result code. The base fillInternal
 * validates the start tag and reads RESULT before the children are read.
 */
using System.Xml.Linq;
using dralaria.driver.vanderbilt.module.impl.FleXMLCommands;
namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands{
    public class AreaChangeModeReply : BaseReply {
        public class AreaChangeMode{
            public int AreaId{get;set;}
            public int Result{get;set;}
        }
        public AreaChangeModeReply() : base(){}
        public List<AreaChangeMode> Results{get;private set;}

        protected override string startTag => "REPLY_AREA_CHANGE_MODE";

        protected override void fillInternal(XElement xml)
        {
            base.fillInternal(xml);
            XElement changeModeResultsEl = xml.Element(startTag);
            try{
                Results = new List<AreaChangeMode>();
                // Zero AREA_CHANGE_MODE children leave Results as an empty list rather than null.
                // A child missing AREA_ID or RESULT aborts the whole parse.
                var lstEl = changeModeResultsEl.Elements("AREA_CHANGE_MODE");
                foreach(var el in lstEl){
                    var changeMode = new AreaChangeMode();
                    changeMode.AreaId = int.Parse(el.Attribute("AREA_ID").Value);
                    changeMode.Result = int.Parse(el.Attribute("RESULT").Value);
                    Results.Add(changeMode);
                }
            }
            catch(Exception ex){
                throw new InvalidReplyException(string.Empty,xml,ex);
            }
        }
    }
}
