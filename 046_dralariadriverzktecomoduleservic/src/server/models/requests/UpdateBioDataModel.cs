/*
 * Builds the text of a command that updates one biometric record. It writes a C:{Id} prefix, then
 * each field as a key=value pair.
 */
namespace dralaria.driver.zkteco.module.services.server.models.requests;

internal record struct UpdateBioDataModel(int Id, 
	string UserId,
	int Number,
	int index,
	int valid,
	string duress,
	int type,
	string majorver,
	string minorver,
	string format,
	string tmp) : IPushMessage
{
    public string GetCommand()
    {

        // Unlike the other update commands, these pairs are separated by single spaces, not tabs.
        // For example, Id 5 gives "C:5:DATA UPDATE biodata PIN=...".
        return $"C:{Id}:DATA UPDATE biodata " +
        $"PIN={UserId} " +
        $"No={Number} " +
        $"index={index} " +
        $"valid={valid} " +
        $"duress={duress} " +
        $"type={type} " +
        $"majorver={majorver} " +
        $"minorver={minorver} " +
        $"format={format} " +
        $"tmp={tmp}";
    }
}
