/*
 * Builds a command that updates a user's extended record, setting first and last name as
 * tab-separated key=value pairs.
 */
namespace dralaria.driver.zkteco.module.services.server.models.requests;
internal record struct UpdateExtUserModel(int Id, 
    int UserId,
    string Name,
    string Surname): IPushIndexedMessage
{
    public string GetCommand()
    {

        return $"C:{Id}:DATA UPDATE extuser " +
            $"Pin={UserId}\t" +
            $"FunSwitch=0\t" +
            $"FirstName={Name}\t" +
            $"LastName={Surname}";
    }
}
