/*
 * Contract for a reader that gets and sets a person's identifiers. Both calls stream
 * ReaderResponse items that callers consume with await foreach and can stop through the token.
 */
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;

namespace dralaria.boilerplate.data.service;

using System.Collections.Generic;
using System.Threading;

public interface IControlReader
{
    ReaderOption Options { get; }

    IAsyncEnumerable<ReaderResponse> GetIdentifier( string personUid, ReaderOption option, CancellationToken token );

    IAsyncEnumerable<ReaderResponse> SetIdentifier( string personUid, IIdentifier id, CancellationToken token );
}
