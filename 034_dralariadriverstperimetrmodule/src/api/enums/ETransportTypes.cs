/*
 * Lists the two transport kinds: serial line and UDP.
 */
namespace dralaria.driver.st_perimetr.module.api.enums;

internal enum ETransportTypes
{
    Serial,
    Udp
}
