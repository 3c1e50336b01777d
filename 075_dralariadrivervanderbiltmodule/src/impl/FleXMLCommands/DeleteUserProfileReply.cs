/*
 * Parses the reply to a profile deletion: the RESULT on REPLY_DELETE_USER_PROFILE plus one
 * UserResult per nested REPLY_DELETE_USER element, each holding only a result code. fillInternal
 * performs the start-tag and RESULT checks itself rather than calling the base.
 */
using System.Xml.Linq;
using dralaria.driver.vanderbilt.module.impl.FleXMLCommands;

namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands{
    public class DeleteUserProfileReply: BaseReply
    {
        public class UserResult{
            public int Result{get;set;}
        }
        public DeleteUserProfileReply() : base(){}

        public List<UserResult> UserResults{get;private set;}
        protected override string startTag => "REPLY_DELETE_USER_PROFILE";

        protected override void fillInternal(XElement xml)
        {
            XElement el = xml.Element(startTag);
            if(el==null)
                throw new InvalidReplyException(startTag,xml);
            if(!int.TryParse(el.Attribute("RESULT").Value,out _result))
                throw new InvalidReplyException("RESULT",xml);
            try{
                UserResults = new List<UserResult>();
                // Children are matched by the name REPLY_DELETE_USER, not USER_RESULT as in
                // DeleteUserReply, and no user id is read from them.
                var lstEl = el.Elements("REPLY_DELETE_USER");
                foreach(var e in lstEl){
                    var ac = new UserResult();
                    ac.Result = int.Parse(e.Attribute("RESULT").Value);
                    UserResults.Add(ac);
                }
            }
            catch(Exception ex){
                throw new InvalidReplyException(string.Empty,xml,ex);
            }
        }
    }
}
