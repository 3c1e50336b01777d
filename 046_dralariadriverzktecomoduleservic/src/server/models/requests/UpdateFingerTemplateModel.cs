/*
 * Builds a command that updates one fingerprint template for a user, written as tab-separated
 * key=value pairs after the C:{Id} prefix.
 */
namespace dralaria.driver.zkteco.module.services.server.models.requests;

internal record struct UpdateFingerTemplateModel(int Id,
    int UserId,
    bool IsValid,
    int Index,
    string Template) : IPushIndexedMessage
{
    public string GetCommand()
    {

        return $"C:{Id}:DATA UPDATE templatev10 " +
        $"Pin={UserId}\t" +
        $"FingerID={Index}\t" +
        $"Valid={(IsValid ? 1 : 0)}\t" +
        $"Template={Template}";
    }
}
