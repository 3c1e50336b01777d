/*
 * Verification answer shaped like the request but with a result in place of Timeout. PersonUid and
 * Identifier may be null.
 */
namespace dralaria.boilerplate.data.model;

using System;

public record struct VerificationResponse<TId, TState>( Guid RequestId, VerificationResult VerificationResult, string? PersonUid, string UnitUid, TId[]? Identifier, TState StateObject )
	where TId : IIdentifier
{
}
