/*
 * Reads a REPLY_ADD_USER_PROFILE reply. After the base reply handling, each USER_PROFILE_RESULT
 * child becomes an Id and Result pair in UserProfileResults, kept in document order.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands
{
    public class AddUserProfileReply : BaseReply
    {
        public AddUserProfileReply() { }

        public List<UserProfileResult> UserProfileResults { get; private set; }

        protected override string startTag
        {
            get { return "REPLY_ADD_USER_PROFILE"; }
        }

        protected override void fillInternal(XElement xml)
        {
            base.fillInternal(xml);
            var replyAddUserProfile = xml.Element(startTag);

            // A missing reply element, a missing USER_PROFILE_ID or RESULT attribute, or a value
            // that is not an integer all throw here. Each is rethrown as InvalidReplyException
            // with the full reply XML.
            try
            {
                // Replaced on each fill, so a reply with no matching children gives an empty list.
                UserProfileResults = [];
                foreach (var userProfileResult in replyAddUserProfile.Elements("USER_PROFILE_RESULT"))
                {
                    var item = new UserProfileResult();
                    item.Id = int.Parse(userProfileResult.Attribute("USER_PROFILE_ID").Value);
                    item.Result = int.Parse(userProfileResult.Attribute("RESULT").Value);
                    UserProfileResults.Add(item);
                }
            }
            catch (Exception ex)
            {
                throw new InvalidReplyException(string.Empty, xml, ex);
            }
        }

        public class UserProfileResult
        {
            public int Id { get; set; }
            public int Result { get; set; }
        }
    }
}
