/*
 * Parses the area status reply into one AreaStatus per AREA_STATUS child of REPLY_GET_AREA_STATUS,
 * checking the start tag and RESULT itself. Id, name and mode are required. The two not-ready
 * values are optional and read through XmlUtils.TryGetInt32Attribute.
 */
using System.Xml.Linq;
using dralaria.driver.vanderbilt.module.impl.FleXMLCommands;

namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands{
    public class GetAreaStatusReply : BaseReply {
        
        public class AreaStatus{
            public int AreaId{get;set;}
            public string AreaName{get;set;}
            public int Mode{get;set;}
            /// <summary>
            /// Nullable so that an absent NOT_READY_SET or NOT_READY_UNSET stays null instead of
            /// becoming 0.
            /// </summary>
            public int? NotReadySet{get;set;}
            public int? NotReadyUnset{get;set;}
        }
        public GetAreaStatusReply() : base(){}

        public List<AreaStatus> AreaStatuses{get;private set;}

        protected override string startTag => "REPLY_GET_AREA_STATUS";

        protected override void fillInternal(XElement xml)
        {
            XElement el = xml.Element(startTag);
            if(el == null)
                throw new InvalidReplyException(startTag,xml);
            if(!int.TryParse(el.Attribute("RESULT").Value,out _result))
                throw new InvalidReplyException("RESULT",xml);
            
            try{
                AreaStatuses = new List<AreaStatus>();
                var lstEl = el.Elements("AREA_STATUS");
                foreach(XElement e in lstEl){
                    var s = new AreaStatus();
                    s.AreaId = int.Parse(e.Attribute("AREA_ID").Value);
                    s.AreaName = e.Attribute("AREA_NAME").Value;
                    s.Mode = int.Parse(e.Attribute("MODE").Value);
                    // val is shared by both lookups, but each property is assigned only when its
                    // own lookup reports success. A failed second lookup therefore cannot copy the
                    // first value into NotReadyUnset.
                    int val;
                    if(XmlUtils.TryGetInt32Attribute(e,"NOT_READY_SET", out val))
                        s.NotReadySet = val;
                    
                    if(XmlUtils.TryGetInt32Attribute(e,"NOT_READY_UNSET", out val))
                        s.NotReadyUnset = val;
                    AreaStatuses.Add(s);
                }
            }
            catch(Exception ex){
                throw new InvalidReplyException(string.Empty,xml,ex);
            }
        }
    }
}
