/*
 * Asynchronous contract that sends a two-typed verification request and returns a response with
 * the same type pair; T1 must implement IIdentifier.
 */
using dralaria.boilerplate.data.model;

using System.Threading;
using System.Threading.Tasks;

namespace dralaria.boilerplate.data.service;

public interface IVerificationLogic
{
    ValueTask<VerificationResponse<T1, T2>> SendRequest<T1, T2>(VerificationRequest<T1, T2> request, CancellationToken token) where T1 : IIdentifier;
}
