/*
 * Identifier kinds. No member is zero, so default(IdentifierType) holds a value with no name.
 */
namespace dralaria.boilerplate.data.enumeration;

public enum IdentifierType
{
    Unknown = -1,
    Pin = 1,
    W24,
    W32,
    ISO14443_4B,
    ISO14443_7B,
    ISO14443_8B,
    Fingerprint,
    Face
}
