/*
 * Outcome of a verification. Allowed is 0, so an unset default value reads as Allowed.
 */
namespace dralaria.boilerplate.data.model;

public enum VerificationResult
{
    Allowed,
    Denied,
    Timeout
}
