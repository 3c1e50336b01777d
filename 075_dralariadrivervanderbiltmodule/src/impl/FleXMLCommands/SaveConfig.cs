/*
 * Save-configuration command and reply, each overriding only its tag name.
 */
namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands;

internal class SaveConfig : BaseCommand
{
    internal SaveConfig()
    {
        
    }
    
    protected override string CommandName => "CMD_SAVE_CONFIG";
}

public class SaveConfigReply : BaseReply
{ 
    public SaveConfigReply()
    {
    }
    
    protected override string startTag => "REPLY_SAVE_CONFIG";
}
