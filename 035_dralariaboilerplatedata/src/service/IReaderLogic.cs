/*
 * Asynchronous contract for getting and setting an Identifier<T> keyed by a uid string, with a
 * cancellation token on both calls.
 */
using dralaria.boilerplate.data.model;

using System;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.boilerplate.data.service;

public interface IReaderLogic
{
    ValueTask<Identifier<T>> GetIdentifier<T>(string uid, CancellationToken token) where T : IEquatable<T>;
    ValueTask SetIdentifier<T>(string uid, Identifier<T> identifier, CancellationToken token) where T : IEquatable<T>;
}
