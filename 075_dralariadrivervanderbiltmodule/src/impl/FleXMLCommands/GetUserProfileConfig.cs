/*
 * Requests the configuration of one user profile and parses the answer. The command puts its id in
 * USER_PROFILE_ID on CMD_GET_USER_PROFILE_CONFIG. The reply checks for
 * REPLY_GET_USER_PROFILE_CONFIG, parses RESULT into the inherited _result, and then builds one
 * UserProfileConfig per USER_PROFILE_CONFIG child. Any error while reading the children is
 * rethrown as InvalidReplyException, which carries the whole XML.
 */
using System.Xml.Linq;

namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands;

internal class GetUserProfileConfig : BaseCommand
{
    internal GetUserProfileConfig(int userProfileId)
    {
        UserProfileId = userProfileId;
    }

    protected override string CommandName => "CMD_GET_USER_PROFILE_CONFIG";
    internal int UserProfileId { get; private set; }

    internal override XElement ToXElement()
    {

        XElement x = new XElement(CommandName);

        // For example, profile 1 gives USER_PROFILE_ID="1".
        x.Add(new XAttribute("USER_PROFILE_ID", UserProfileId));

        return x;
    }
}

public class GetUserProfileConfigReply : BaseReply
{ 
    public GetUserProfileConfigReply()
    {
    }
    
    public List<UserProfileConfig> UserProfileConfigs { get; private set; }

    protected override string startTag => "REPLY_GET_USER_PROFILE_CONFIG";

    protected override void fillInternal(XElement xml)
    {
        // <REPLY_GET_USER_PROFILE_CONFIG RESULT="0">
        //    <USER_PROFILE_CONFIG TYPE="P" USER_PROFILE_ID="1" NAME="Default profile">
        //    ........
        // </REPLY_GET_USER_PROFILE_CONFIG >
        XElement x = xml.Element(startTag);
        if (x == null)
        {
            throw new InvalidReplyException(startTag, xml);
        }

        if (!int.TryParse(x.Attribute("RESULT")!.Value, out _result))
        {
            throw new InvalidReplyException("RESULT", xml);
        }

        try
        {
            UserProfileConfigs = new List<UserProfileConfig>();

            // Only direct children named USER_PROFILE_CONFIG are read, in document order, and
            // other children are skipped.
            foreach (XElement ux in x.Elements("USER_PROFILE_CONFIG"))
            {
                UserProfileConfig c = new UserProfileConfig();
                
                c.UserProfileId = int.Parse(ux.Attribute("USER_PROFILE_ID")!.Value);
                // NAME is taken as raw text. Other attributes in the sample, such as TYPE, are not
                // read.
                c.Name = ux.Attribute("NAME")!.Value;
                
                UserProfileConfigs.Add(c);
            }
        }
        catch (Exception e)
        {
            throw new InvalidReplyException(string.Empty, xml, e);
        }
       
    }


    /// <summary>
    /// Id and name parsed from one USER_PROFILE_CONFIG element.
    /// </summary>
    public class UserProfileConfig
    {
        public int UserProfileId { get; set; }
        public string Name { get; set; }
    }
}
