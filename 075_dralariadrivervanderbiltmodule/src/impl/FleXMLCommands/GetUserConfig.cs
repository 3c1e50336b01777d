/*
 * Requests the configuration of one user and parses the answer. GetUserConfig writes its user id
 * as the USER_ID attribute of a CMD_GET_USER_CONFIG element. The reply checks for its
 * REPLY_GET_USER_CONFIG child and parses RESULT into the inherited _result. It then turns each
 * USER_CONFIG child into a UserConfig that holds only its USER_ID.
 */
using System.Xml.Linq;

namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands;

internal class GetUserConfig : BaseCommand
{
    internal GetUserConfig(int userId)
    {
        UserId = userId;
    }

    protected override string CommandName => "CMD_GET_USER_CONFIG";
    internal int UserId { get; private set; }

    internal override XElement ToXElement()
    {

        XElement x = new XElement(CommandName);

        // The id is written with the attribute's default formatting, so 4 becomes USER_ID="4".
        x.Add(new XAttribute("USER_ID", UserId));

        return x;
    }
}

public class GetUserConfigReply : BaseReply
{ 
    public GetUserConfigReply()
    {
    }
    
    public List<UserConfig> UserConfigs { get; private set; }

    protected override string startTag => "REPLY_GET_USER_CONFIG";

    protected override void fillInternal(XElement xml)
    {
        // <REPLY_GET_USER_CONFIG RESULT="0">
        //    <USER_CONFIG USER_ID="4"/ >
        // </REPLY_GET_USER_CONFIG >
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
            // Created anew on each fill, so a reply with no USER_CONFIG children leaves an empty
            // list, not null.
            UserConfigs = new List<UserConfig>();

            foreach (XElement ux in x.Elements("USER_CONFIG"))
            {
                // <USER_CONFIG USER_ID="4"/>
                UserConfig c = new UserConfig();
                
                c.UserId = int.Parse(ux.Attribute("USER_ID")!.Value);
                
                UserConfigs.Add(c);
            }
        }
        catch (Exception e)
        {
            throw new InvalidReplyException(string.Empty, xml, e);
        }
       
    }


    /// <summary>
    /// Holds only the user id parsed from one USER_CONFIG element.
    /// </summary>
    public class UserConfig
    {
        public int UserId { get; set; }
    }
}
