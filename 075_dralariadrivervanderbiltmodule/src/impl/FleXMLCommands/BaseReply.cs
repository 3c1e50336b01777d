/*
 * Common parsing path for panel replies. Fill checks that the root element is FLEXML_REPLY and
 * then hands it to fillInternal. The default fillInternal finds the subclass's start tag and
 * stores its integer RESULT attribute in _result, exposed read-only through Result. Subclasses
 * either call this default and parse their children afterwards, or repeat its checks themselves.
 */
using System.Linq.Expressions;
using System.Xml.Linq;
using System.Xml.XPath;
using dralaria.driver.vanderbilt.module.impl.FleXMLCommands;

namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands{
    public abstract class BaseReply {
        protected int _result;
        
        public BaseReply() {
        }
        public int Result{
            get=>_result;
        }
        protected abstract string startTag{get;}
        protected virtual void fillInternal(XElement xml){
            XElement result = xml.Element(startTag);
            if(result == null)
                throw new InvalidReplyException("Missed start tag: " + startTag,xml);
            if(!int.TryParse(result.Attribute("RESULT").Value,out _result))
                throw new InvalidReplyException("RESULT",xml);
        }
        public void Fill(XElement xml){
            if(xml.Name != "FLEXML_REPLY")
                throw new InvalidReplyException(xml);
            fillInternal(xml);
        }
    }
}
