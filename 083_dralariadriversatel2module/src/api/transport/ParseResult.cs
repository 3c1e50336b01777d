/*
 * Outcomes of checking a received frame; only Ok comes with a packet.
 */
namespace dralaria.driver.satel2.module.api.transport;

internal enum ParseResult
{
    Ok,
    Null,
    BadCrc,
    BadLength,
    BadHeadline,
    BadFooter,
    BadSourceCommand
}
