/*
 * Verification request that carries a caller-chosen TState object alongside identifiers
 * implementing IIdentifier.
 */
namespace dralaria.boilerplate.data.model;

using System;

public record struct VerificationRequest<TId, TState>( Guid RequestId, string PersonUid, string UnitUid, TId[] Identifier, TState StateObject, int Timeout )
	where TId : IIdentifier
{
}
