/*
 * Command that sets only its tag name, CMD_REVOKE_ENGINEER_ACCESS.
 */
namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands;

internal class RevokeEngineerAccess : BaseCommand
{
    internal RevokeEngineerAccess()
    {
    }

    protected override string CommandName => "CMD_REVOKE_ENGINEER_ACCESS";
}
