/*
 * Emulates an identifier reader: GetIdentifier ignores the person uid and option and relays each
 * response produced by a new ReadedIdentifiersSequence, passing the caller's cancellation token
 * through to it.
 */
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.emulator.module.utils;

namespace dralaria.driver.emulator.module.service;

public class EmulationControlReader : IControlReader
{
    public ReaderOption Options => ReaderOption.Read;
    
    public async IAsyncEnumerable<ReaderResponse> GetIdentifier(string personUid, ReaderOption option, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        // A new sequence is created on every call, and WithCancellation hands the token to its
        // enumerator, so cancelling stops it between items.
        await foreach (ReaderResponse response in new ReadedIdentifiersSequence().WithCancellation(token))
        {
            yield return response;
        }
    }

    public IAsyncEnumerable<ReaderResponse> SetIdentifier(string personUid, IIdentifier id, CancellationToken token)
    {
        throw new NotImplementedException();
    }
}
