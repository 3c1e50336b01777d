/*
 * Parses the reply to a user deletion into the overall RESULT of REPLY_DELETE_USER and a list of
 * user id and result pairs, one per USER_RESULT child. It repeats the base's start-tag and RESULT
 * checks inline. Any failure while reading the children is wrapped in InvalidReplyException
 * together with the full reply.
 */
using System.Xml.Linq;
using dralaria.driver.vanderbilt.module.impl.FleXMLCommands;
namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands{
    public class DeleteUserReply : BaseReply {
        public class UserResult{
            public int UserId{get;set;}
            public int Result{get;set;}
        }
        public DeleteUserReply() : base(){}
        public List<UserResult> UserResults{get;private set;}

        protected override string startTag => "REPLY_DELETE_USER";

        protected override void fillInternal(XElement xml)
        {
            XElement el = xml.Element(startTag);
            if(el==null)
                throw new InvalidReplyException(startTag,xml);
            if(!int.TryParse(el.Attribute("RESULT").Value,out _result))
                throw new InvalidReplyException("RESULT",xml);
            try{
                UserResults = new List<UserResult>();
                var lstEl = el.Elements("USER_RESULT");
                foreach(var e in lstEl){
                    var ac = new UserResult();
                    // Example: <USER_RESULT USER_ID="9" RESULT="0"/> adds an entry with UserId 9
                    // and Result 0; dropping either attribute throws, and the catch below wraps
                    // it.
                    ac.UserId = int.Parse(e.Attribute("USER_ID").Value);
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
