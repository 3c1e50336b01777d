/*
 * A per-connection API over a set of terminals. Serve and DownloadConfiguration stream results
 * asynchronously for the given terminal numbers. The other members act on one terminal and report
 * a CommandResult, except CleanData, which returns nothing.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.heart.module.models;

namespace dralaria.driver.heart.module.api.interfaces;

public interface IHeartApi : IDisposable
{
    IAsyncEnumerable<object> Serve(IEnumerable<byte> terminalNumbers, CancellationToken token);
    IAsyncEnumerable<InternalDevice> DownloadConfiguration(IEnumerable<byte> terminalNumbers, CancellationToken token);
    Task<CommandResult> SynchronizeDateTime(byte terminalNumber, CancellationToken token);
    Task<CommandResult> ControllDoor(byte terminalNumber, int command, CancellationToken token);
    Task<CommandResult> UploadPerson(byte terminalNumber, Person person, CancellationToken token);
    Task<CommandResult> DeletePerson(byte terminalNumber, Person person, CancellationToken token);
    ValueTask CleanData(byte terminalNumber, CancellationToken token);
}
