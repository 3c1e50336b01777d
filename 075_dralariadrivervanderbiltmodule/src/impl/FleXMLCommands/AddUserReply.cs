/*
 * Parses the panel's answer to an add-user request into the overall RESULT code plus a list of
 * per-user outcomes. Fill on the base class checks the FLEXML_REPLY root and then runs
 * fillInternal here. fillInternal first lets the base read RESULT and then walks each USER_RESULT
 * child, e.g. USER_ID="5" RESULT="1" becomes an entry with UserId 5 and Result 1.
 */
using System.Xml.Linq;
using dralaria.driver.vanderbilt.module.impl.FleXMLCommands;
namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands{
    public class AddUserReply : BaseReply {
        public class UserResult{
            public int UserId{get;set;}
            public int Result{get;set;}
        }
        public AddUserReply() : base(){}
        public List<UserResult> UserResults{get;private set;}

        protected override string startTag => "REPLY_ADD_USER";

        protected override void fillInternal(XElement xml)
        {
            // The base call throws when REPLY_ADD_USER is absent, so userResultsEl below is never
            // null once it returns.
            base.fillInternal(xml);
            XElement userResultsEl = xml.Element(startTag);
            try{
                UserResults = new List<UserResult>();
                var lstEl = userResultsEl.Elements("USER_RESULT");
                foreach(var el in lstEl){
                    var userResult = new UserResult();
                    userResult.UserId = int.Parse(el.Attribute("USER_ID").Value);
                    userResult.Result = int.Parse(el.Attribute("RESULT").Value);
                    UserResults.Add(userResult);
                }
            }
            catch(Exception ex){
                throw new InvalidReplyException(string.Empty,xml,ex);
            }
        }
    }
}
