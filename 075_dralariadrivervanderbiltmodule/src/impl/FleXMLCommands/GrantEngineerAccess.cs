/*
 * Engineer-access command and reply that override only their tag names.
 */
namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands;

internal class GrantEngineerAccess : BaseCommand
{
    internal GrantEngineerAccess()
    {
    }

    protected override string CommandName => "CMD_GRANT_ENGINEER_ACCESS";
}

internal class GrantEngineerAccessReply : BaseReply
{
    internal GrantEngineerAccessReply()
    {
    }

    protected override string startTag => "REPLY_GRANT_ENGINEER_ACCESS";
}
