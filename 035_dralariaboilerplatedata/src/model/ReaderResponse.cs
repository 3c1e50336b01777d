/*
 * Reader reply. Identifiers may be listed directly after the message, and listing none gives an
 * empty array.
 */
namespace dralaria.boilerplate.data.model;

using dralaria.boilerplate.data.enumeration;

public record struct ReaderResponse( DataError Error, string Message, params IIdentifier[] Identifiers )
{
}
